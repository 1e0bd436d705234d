using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Fenmerex.OFV.Modules.DataViewer.Contracts.DA;

namespace Fenmerex.OFV.Modules.DataViewer.Model
{
    /// <summary>
    /// One minute of speed data: the minute's start and its 60 one-second speeds (km/h) as CSV.
    /// </summary>
    public class SpeedRecord : ISpeedRecord
    {
        /// <summary>
        /// From a row of Users.usp_VehicleSpeedDataByDateRange_Select (SpeedDateTime, SpeedData).
        /// </summary>
        public SpeedRecord(DataRow row)
            : this(Convert.ToDateTime(row["SpeedDateTime"], CultureInfo.InvariantCulture), Convert.ToString(row["SpeedData"]))
        {
        }

        public SpeedRecord(DateTime speedDateTime, string speedMinuteCSVData)
        {
            SpeedDateTime = speedDateTime;
            SpeedMinuteCSVData = speedMinuteCSVData;
            SpeedPointValues = speedMinuteCSVData
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(v => int.Parse(v.Trim(), CultureInfo.InvariantCulture))
                .ToList();
        }

        public DateTime SpeedDateTime { get; private set; }

        public IList<int> SpeedPointValues { get; private set; }

        public string SpeedMinuteCSVData { get; private set; }
    }
}
