/*
 * Tick lengths for time rulers, growing shorter as the interval gets finer: hour 21, five minutes
 * 4.
 */
using System.Windows;
using Fenmerex.OFV.Modules.DataViewer.VisualHosts.Interfaces;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHosts.RulerTypes
{
    public enum RulerLineHeights
    {
        Hour = 21,
        HalfHour = 16,
        QtrHour = 10,
        FiveMin = 4
    }
}
