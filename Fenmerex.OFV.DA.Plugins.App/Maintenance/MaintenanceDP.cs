/*
 * Runs the main database's maintenance procedures: backup to and restore from a server-side file
 * path, the backup log, deleting data before a cut-off, and counting other connections. Backup,
 * restore and delete use the long timeout. Backup and restore both pass the configured database
 * name, the same one the connection is built on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataModel;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.SqlParameters;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.DA.Plugins.App.Maintenance
{
    /// <summary>
    ///     Backs up and restores the main database (the server copies it to or from a file), keeps the backup log
    ///     and deletes old data.
    /// </summary>
    public class MaintenanceDP : DataProviderBase, IMaintenanceDP, IDesktopBackupDP
    {
        /// <summary>Seconds a backup, restore or delete may take.</summary>
        private const int LongTimeout = 600;

        public MaintenanceDP()
            : base(new SqlServerAccess(AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName))
        {
        }

        public void BackupDatabase(string filePath, int backupType, string userName)
        {
            // A null user name is sent as an empty string.
            UseStoredProcedure("Users.usp_Database_Backup")
                .WithParameterAndValue("@databaseName", AppConfiguration.Settings.MainDatabaseName)
                .WithParameterAndValue("@filePath", filePath)
                .WithParameterAndValue("@backupType", backupType)
                .WithParameterAndValue("@userName", userName ?? string.Empty)
                .ExecuteWithTimeout(LongTimeout);
        }

        public void RestoreDatabase(string filePath)
        {
            UseStoredProcedure("Users.usp_Database_Restore")
                .WithParameterAndValue("@databaseName", AppConfiguration.Settings.MainDatabaseName)
                .WithParameterAndValue("@filePath", filePath)
                .ExecuteWithTimeout(LongTimeout);
        }

        public DataTable GetBackups(int? backupType)
        {
            // A null backupType is sent as database NULL, so the procedure receives the parameter
            // in every case.
            return UseStoredProcedure("Users.usp_BackupLog_Select")
                .WithParameterAndValue("@backupType", backupType.HasValue ? (object)backupType.Value : DBNull.Value)
                .GetData();
        }

        public DataTable GetDesktopBackups()
        {
            // Same as GetBackups with type 0.
            return GetBackups(0);
        }

        public void DeleteDataOlderThan(DateTime cutOff)
        {
            // The cut-off is passed as a typed DateTime parameter, and the delete runs under the
            // same 600-second limit as backups.
            UseStoredProcedure("Users.usp_OldData_Delete")
                .WithParameter(new SqlParameter<DateTime>(cutOff, "@cutOff"))
                .ExecuteWithTimeout(LongTimeout);
        }

        /// <summary>The client's own idle pooled connections are closed first: they are no other users.</summary>
        public int CountOtherConnections()
        {
            SqlConnection.ClearAllPools();
            // The count is the procedure's integer scalar, read right after the pools are cleared,
            // so the order of these two lines matters.
            return UseStoredProcedure("Users.usp_OtherConnections_Select").ExecuteIntScalar();
        }
    }
}
