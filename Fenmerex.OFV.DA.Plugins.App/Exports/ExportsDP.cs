using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Exports.DTOs;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataModel;
using Fenmerex.OFV.DA.Plugins.App.Exports.DTOs;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.DA.Plugins.App.Exports
{
    /// <summary>
    ///     The rows the export wizards write: activities, events and faults, speed records and the stored download files
    ///     of the main database. Entity type 0 is a driver, 1 a vehicle; an end date is not included.
    /// </summary>
    public class ExportsDP : DataProviderBase
    {
        #region Constructors

        public ExportsDP()
            : base(new SqlServerAccess(AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName))
        {
        }

        #endregion

        #region Methods

        public DataTable GetActivities(int entityType, int entityId, DateTime startDate, DateTime endDate)
        {
            return ByEntity("Users.usp_ExportActivities_Select", entityType, entityId, startDate, endDate);
        }

        public DataTable GetEventsAndFaults(int entityType, int entityId, DateTime startDate, DateTime endDate)
        {
            return ByEntity("Users.usp_ExportEventsAndFaults_Select", entityType, entityId, startDate, endDate);
        }

        /// <summary>A vehicle's speed records: SpeedDateTime, SpeedData (the minute's speeds per second).</summary>
        public DataTable GetSpeedRecords(int vehicleId, DateTime startDate, DateTime endDate)
        {
            return UseStoredProcedure("Users.usp_VehicleSpeedDataByDateRange_Select")
                .WithParameterAndValue("@vehicle_ID", vehicleId)
                .WithParameterAndValue("@startDate", startDate)
                .WithParameterAndValue("@endDate", endDate)
                .GetData();
        }

        /// <summary>The stored downloads of a type (null: cards and vehicle units), owner and download dates (null: any).</summary>
        public IList<IDownloadDTO> GetDownloads(int? fileType, int? ownerId, DateTime? startDate, DateTime? endDate)
        {
            return UseStoredProcedure("Users.usp_ExportDownloads_Select")
                .WithParameterAndValue("@fileType", (object)fileType ?? DBNull.Value)
                .WithParameterAndValue("@ownerID", (object)ownerId ?? DBNull.Value)
                .WithParameterAndValue("@startDate", (object)startDate ?? DBNull.Value)
                .WithParameterAndValue("@endDate", (object)endDate ?? DBNull.Value)
                .GetData().Rows.Cast<DataRow>()
                .Select(row => (IDownloadDTO)new DownloadDTO
                {
                    Id = Convert.ToInt32(row["DownloadFileID"]),
                    FileName = (string)row["FileName"],
                    DownloadDate = (DateTime)row["DownloadDate"]
                })
                .ToList();
        }

        /// <summary>A stored download's FileName, FileType and FileData (its bytes).</summary>
        public DataRow GetDownloadFile(int downloadFileId)
        {
            return UseStoredProcedure("Users.usp_ExportDownloadFile_Select")
                .WithParameterAndValue("@downloadFileID", downloadFileId)
                .GetData().Rows.Cast<DataRow>().Single();
        }

        /// <summary>A special download's RecordType, RecordTime and RecordValue rows.</summary>
        public DataTable GetSpecialDownloadRecords(int downloadFileId)
        {
            return UseStoredProcedure("Users.usp_ExportSpecialDownloadRecords_Select")
                .WithParameterAndValue("@downloadFileID", downloadFileId)
                .GetData();
        }

        private DataTable ByEntity(string procName, int entityType, int entityId, DateTime startDate, DateTime endDate)
        {
            return UseStoredProcedure(procName)
                .WithParameterAndValue("@entityType", entityType)
                .WithParameterAndValue("@entityID", entityId)
                .WithParameterAndValue("@startDate", startDate)
                .WithParameterAndValue("@endDate", endDate)
                .GetData();
        }

        #endregion
    }
}
