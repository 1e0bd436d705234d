using System;
using System.Data;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataModel;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.DA.Plugins.App.Reports
{
    /// <summary>
    ///     The rows the reports are computed from, read from the main database by stored procedures. Periods are
    ///     [from, to): to is the end of the last chosen day.
    /// </summary>
    public class ReportsDP : DataProviderBase
    {
        public ReportsDP()
            : base(new SqlServerAccess(AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName))
        {
        }

        /// <summary>Card insertion periods with their odometer values, of one driver or one vehicle (0 = any).</summary>
        public DataTable GetCardInsertions(long driverId, long vehicleId, DateTime from, DateTime to)
        {
            return UseStoredProcedure("Reports.usp_CardInsertions_Select").WithParameterAndValue("@driverID", driverId)
                .WithParameterAndValue("@vehicleID", vehicleId).WithParameterAndValue("@from", from).WithParameterAndValue("@to", to).GetData();
        }

        /// <summary>A vehicle's odometer values at midnight.</summary>
        public DataTable GetMidnightOdometers(long vehicleId, DateTime from, DateTime to)
        {
            return UseStoredProcedure("Reports.usp_MidnightOdometers_Select").WithParameterAndValue("@vehicleID", vehicleId)
                .WithParameterAndValue("@from", from).WithParameterAndValue("@to", to).GetData();
        }

        /// <summary>Events and faults that began in the period; with a type key, only those of that type.</summary>
        public DataTable GetEventsAndFaults(DateTime from, DateTime to, string typeKey)
        {
            return UseStoredProcedure("Reports.usp_EventsAndFaults_Select").WithParameterAndValue("@from", from)
                .WithParameterAndValue("@to", to).WithParameterAndValue("@typeKey", (object)typeKey ?? DBNull.Value).GetData();
        }

        /// <summary>Downloads of the period whose digital signature was found invalid.</summary>
        public DataTable GetInvalidSignatureDownloads(DateTime from, DateTime to)
        {
            return UseStoredProcedure("Reports.usp_InvalidSignatureDownloads_Select").WithParameterAndValue("@from", from)
                .WithParameterAndValue("@to", to).GetData();
        }

        /// <summary>
        ///     Activities of the period found in one kind of download only: vehicle unit activities of a driver whose card
        ///     holds none then (missing card download), or card activities in a vehicle whose unit holds none (missing VU).
        /// </summary>
        public DataTable GetMissingDownloadActivities(bool missingCard, DateTime from, DateTime to)
        {
            return UseStoredProcedure(missingCard ? "Reports.usp_MissingCardDownloads_Select" : "Reports.usp_MissingVuDownloads_Select")
                .WithParameterAndValue("@from", from).WithParameterAndValue("@to", to).GetData();
        }

        /// <summary>The active drivers (card) or vehicles (vehicle unit) with the dates of their downloads, if any.</summary>
        public DataTable GetDownloads(bool card)
        {
            return UseStoredProcedure(card ? "Reports.usp_DriverDownloads_Select" : "Reports.usp_VehicleDownloads_Select").GetData();
        }

        /// <summary>The database backups logged.</summary>
        public DataTable GetBackupLog()
        {
            return UseStoredProcedure("Reports.usp_BackupLog_Select").GetData();
        }
    }
}
