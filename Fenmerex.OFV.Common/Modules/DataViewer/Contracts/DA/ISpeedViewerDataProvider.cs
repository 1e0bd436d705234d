using System;
using System.Collections.Generic;

namespace Fenmerex.OFV.Modules.DataViewer.Contracts.DA
{
    /// <summary>
    /// Reads a vehicle's speed data for the speed viewer.
    /// </summary>
    public interface ISpeedViewerDataProvider
    {
        /// <summary>
        /// Gets the vehicle's speed records between two times.
        /// </summary>
        IList<ISpeedRecord> GetSpeedRecords(int vehicleID, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Gets the resource key of the vehicle's nation.
        /// </summary>
        string GetVehicleNationResKey(int vehicleID);
    }
}
