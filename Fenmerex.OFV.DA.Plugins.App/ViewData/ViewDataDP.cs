/*
 * Asks the main database for the times at which a driver, vehicle or vehicle's speed data have
 * records, and reduces each result to its distinct calendar days. Both public queries share the
 * Days step. The constructor binds the provider to the configured server and main database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataModel;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.DA.Plugins.App.ViewData
{
    /// <summary>
    ///     What the view-data wizards ask of the main database before the viewer opens: the days a driver or vehicle
    ///     (entity type 0 or 1) has activities or speed records.
    /// </summary>
    public class ViewDataDP : DataProviderBase
    {
        public ViewDataDP()
            : base(new SqlServerAccess(AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName))
        {
        }

        /// <summary>
        /// allData goes to the procedure as the integer 1 or 0.
        /// </summary>
        public IList<DateTime> GetActivityDays(int entityType, int entityId, bool allData)
        {
            return Days(UseStoredProcedure("Users.usp_ViewerActivityTimes_Select")
                .WithParameterAndValue("@entityType", entityType)
                .WithParameterAndValue("@entityID", entityId)
                .WithParameterAndValue("@allData", allData ? 1 : 0)
                .GetData());
        }

        public IList<DateTime> GetSpeedDays(int vehicleId)
        {
            return Days(UseStoredProcedure("Users.usp_VehicleSpeedDataTimes_Select").WithParameterAndValue("@vehicleID", vehicleId).GetData());
        }

        /// <summary>
        /// Only the first column of each row is read, and its time of day is dropped. Records at
        /// 09:00 and 14:30 on one day give that day once, where it first occurs. An empty table
        /// gives an empty list.
        /// </summary>
        private static IList<DateTime> Days(DataTable times)
        {
            return times.Rows.Cast<DataRow>().Select(row => Convert.ToDateTime(row[0]).Date).Distinct().ToList();
        }
    }
}
