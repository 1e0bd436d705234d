using System;
using System.Data;

namespace Fenmerex.OFV.DA.Contracts.Plugins.App.Maintenance
{
    /// <summary>The main database's backups (logged, BackupType 0 desktop, 1 server), restores and old data.</summary>
    public interface IMaintenanceDP
    {
        void BackupDatabase(string filePath, int backupType, string userName);

        void RestoreDatabase(string filePath);

        /// <summary>The logged backups of one type (null: all), latest first: columns "backup_date", "FileName".</summary>
        DataTable GetBackups(int? backupType);

        void DeleteDataOlderThan(DateTime cutOff);

        /// <summary>The other connections to the main database on the server.</summary>
        int CountOtherConnections();
    }
}
