/*
 * One-hour speed view: builds both rulers through the base template using the hour time ruler type.
 */
namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.SpeedViewerTypes
{
    using Data.Enums;
    using VisualHosts.RulerTypes;

    public class SpeedHourViewer : SpeedViewerType
    {
        public SpeedHourViewer()
            : base(SpeedDataRange.Hour)
        { }

        #region Process Template
        public override void ProcessTemplate(object speedViewerHost)
        {
            this.ProcessTemplate<SpeedHourRuler>(speedViewerHost);
        }
        #endregion
    }
}
