using System;
using System.Collections.Generic;

namespace Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer
{
    /// <summary>
    /// A period in which activities were recorded on top of the activities already shown.
    /// </summary>
    public class Overlap
    {
        /// <summary>
        /// The overlapping activities.
        /// </summary>
        public IList<CardActivity> ColActivity { get; set; } = new List<CardActivity>();

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public long UniqueID { get; set; }
    }
}
