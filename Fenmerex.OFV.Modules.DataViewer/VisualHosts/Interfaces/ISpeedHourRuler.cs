/*
 * Hour ruler for speed data that keeps a cache of its visuals and a settable link to its hosting
 * ruler.
 */
using System.Windows.Media;

using Fenmerex.OFV.Modules.DataViewer.VisualHosts.RulerTypes;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHosts.Interfaces
{
    public interface ISpeedHourRuler : IRulerType
    {
        VisualCollection HourRulerCache { get; }

        RulerVisualHost<SpeedHourRuler> Ruler { get; set; }
    }
}
