using System;

namespace Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer.Interfaces
{
    /// <summary>
    /// A period of time drawn on an activity chart.
    /// </summary>
    public interface ICommonActivityData
    {
        DateTime StartTime { get; }

        DateTime EndTime { get; }
    }
}
