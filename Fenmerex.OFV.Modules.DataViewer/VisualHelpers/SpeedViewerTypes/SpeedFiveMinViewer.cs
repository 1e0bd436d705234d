/*
 * Five-minute speed view: makes the viewer's speed point details grid visible, then builds both
 * rulers through the base template using the five-minute time ruler type.
 */
namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.SpeedViewerTypes
{
    using CustomControls;
    using Data.Enums;
    using VisualHosts.RulerTypes;
    using System.Windows;

    public class SpeedFiveMinViewer : SpeedViewerType
    {
        public SpeedFiveMinViewer()
            : base(SpeedDataRange.FiveMins)
        { }

        #region Process Template
        public override void ProcessTemplate(object speedViewerHost)
        {
            // The cast throws if the host is not a SpeedViewer.
            var currentSpeedViewer = (SpeedViewer)speedViewerHost;

            currentSpeedViewer.SpeedPointDetailsGrid.Visibility = Visibility.Visible;

            this.ProcessTemplate<SpeedFiveMinRuler>(speedViewerHost);
        }
        #endregion
    }
}
