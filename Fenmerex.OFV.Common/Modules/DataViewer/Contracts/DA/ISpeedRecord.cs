using System;
using System.Collections.Generic;

namespace Fenmerex.OFV.Modules.DataViewer.Contracts.DA
{
    /// <summary>
    /// One minute of a vehicle's speed data.
    /// </summary>
    public interface ISpeedRecord
    {
        /// <summary>
        /// Gets the time of the minute's first speed point.
        /// </summary>
        DateTime SpeedDateTime { get; }

        /// <summary>
        /// Gets the minute's speed points (one a second, km/h).
        /// </summary>
        IList<int> SpeedPointValues { get; }

        /// <summary>
        /// Gets the minute's speed points as comma separated values.
        /// </summary>
        string SpeedMinuteCSVData { get; }
    }
}
