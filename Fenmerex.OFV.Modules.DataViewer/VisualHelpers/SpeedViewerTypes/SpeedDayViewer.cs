/*
 * Speed viewer type for a day range: it passes SpeedDataRange.Day to the base constructor and
 * processes its template with SpeedDayRuler as the ruler type.
 */
using Fenmerex.OFV.Modules.DataViewer.Data.Enums;
using Fenmerex.OFV.Modules.DataViewer.VisualHosts.RulerTypes;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.SpeedViewerTypes
{
    public class SpeedDayViewer : SpeedViewerType
    {
        public SpeedDayViewer()
            : base(SpeedDataRange.Day)
        {
        }

        public override void ProcessTemplate(object speedViewerHost)
        {
            base.ProcessTemplate<SpeedDayRuler>(speedViewerHost);
        }
    }
}
