/*
 * Reads vehicle speed data and vehicle details from SQL Server stored procedures through the
 * shared data-provider base. The constructor connects to the server and main database named in the
 * application settings. Each query method first names a stored procedure and attaches its
 * parameters, then calls GetData, which returns the result as a DataTable, so the procedure must
 * be set up before GetData is called.
 */
#region Using directives.

using System;
using System.Collections.Generic;
using System.Data;

using Fenmerex.OFV.Modules.DataViewer.Contracts.DA;
using Fenmerex.OFV.Modules.DataViewer.Interfaces;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataModel;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.SqlParameters;
using Fenmerex.OFV.Modules.DataViewer.Model;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

#endregion

namespace Fenmerex.OFV.Modules.DataViewer.Data.SpeedViewer
{
    /// <summary>
    /// SpeedViewer data provider.
    /// </summary>
    public class SpeedViewerDataProvider : DataProviderBase, ISpeedViewerDataProvider
    {
        #region == Fields ==

        /// <summary>
        /// Holds a collection of SpeedRecords
        /// </summary>
        private IList<ISpeedRecord> SpeedRecords;
       
        #endregion

        #region ++ Constructors/Destructors ++

        /// <summary>
        /// Constructor
        /// </summary>
        public SpeedViewerDataProvider() : base(new SqlServerAccess(AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName))
	    {
	    }

        #endregion

        #region == Public Methods ==

        /// <summary>
        /// Gets a list of SpeedRecords based on vehicle and data range.
        /// </summary>
        /// <returns></returns>
        public IList<ISpeedRecord> GetSpeedRecords(int vehicleID, DateTime startDate, DateTime endDate)
        {
            // Get a collection of speed records based on specified Data Range
            SpeedRecords = new List<ISpeedRecord>();
            // Parameter names must match those this procedure declares; the date range is passed
            // as given, without checking that startDate precedes endDate.
            UseStoredProcedure("Users.usp_VehicleSpeedDataByDateRange_Select")
                .WithParameter(new SqlParameter<Int32>(vehicleID, "@vehicle_ID"))
                .WithParameter(new SqlParameter<DateTime>(startDate, "@startDate"))
                .WithParameter(new SqlParameter<DateTime>(endDate, "@endDate"));

            var resultTable = GetData();
            foreach (DataRow row in resultTable.Rows)
            {
                // Each row becomes one SpeedRecord in the order the procedure returns them; an
                // empty result gives an empty list.
                SpeedRecords.Add(new SpeedRecord(row));
            }
            // The returned list is the field itself; the next call assigns a new list, so an
            // earlier result is left unchanged.
            return SpeedRecords;
        }

        public string GetVehicleNationResKey(int vehicleID)
        {
            UseStoredProcedure("Users.usp_VehicleAdditionalDetails_Select")
                .WithParameter(new SqlParameter<Int32>(vehicleID, "@vehicleID"));

            var resultTable = GetData();
            if (resultTable.Rows.Count == 0)
            {
                // No matching vehicle row yields null rather than an empty string.
                return null;
            }
            // Only the first column of the first row is read; Field<string> turns a database null
            // into null.
            return resultTable.Rows[0].Field<string>(0);
        }
        #endregion
    }
}
