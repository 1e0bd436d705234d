using System;
using System.Threading;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.BL.Plugins.App.Maintenance
{
    /// <summary>The backups the log tells apart (tblBackupLog.BackupType), and the names of the server's backup files.</summary>
    internal static class BackupKind
    {
        public const int Desktop = 0;

        public const int Server = 1;

        /// <summary>A new backup file's name: the database's name and the time (".bak" in the server's backup folder, ".SBF" on the desktop).</summary>
        public static string NewFileName(string extension)
        {
            return string.Format("{0}_{1:yyyyMMdd_HHmmss}{2}", AppConfiguration.Settings.MainDatabaseName, DateTime.Now, extension);
        }

        /// <summary>The logged-in user, as the log records who backed up.</summary>
        public static string UserName
        {
            get { return Thread.CurrentPrincipal.Identity.Name; }
        }
    }
}
