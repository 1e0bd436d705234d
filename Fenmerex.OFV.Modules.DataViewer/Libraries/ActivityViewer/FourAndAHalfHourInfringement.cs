using System;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer.Interfaces;

namespace Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer
{
    /// <summary>
    /// Driving beyond 4.5 hours without a qualifying break: the part of one drive activity past the limit.
    /// </summary>
    public class FourAndAHalfHourInfringement : ICommonActivityData
    {
        public FourAndAHalfHourInfringement(DateTime startTime, double duration)
        {
            StartTime = startTime;
            Duration = duration;
        }

        public DateTime StartTime { get; set; }

        /// <summary>
        /// Length in minutes.
        /// </summary>
        public double Duration { get; set; }

        public DateTime EndTime
        {
            get { return StartTime.AddMinutes(Duration); }
        }

        /// <summary>
        /// Index of the drive activity in the loaded activities.
        /// </summary>
        public int ActivityIndex { get; set; }
    }
}
