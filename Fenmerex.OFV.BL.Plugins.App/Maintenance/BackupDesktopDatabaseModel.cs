using Fenmerex.OFV.BL.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Maintenance;

namespace Fenmerex.OFV.BL.Plugins.App.Maintenance
{
    /// <summary>
    ///     Backs up the desktop database to the file the user chose, and logs it.
    /// </summary>
    public sealed class BackupDesktopDatabaseModel : IBackupDesktopDatabase
    {
        private readonly IMaintenanceDP _provider;

        public BackupDesktopDatabaseModel(IMaintenanceDP provider)
        {
            _provider = provider;
        }

        public string FilePath { private get; set; }

        public void DoAction()
        {
            _provider.BackupDatabase(FilePath, BackupKind.Desktop, BackupKind.UserName);
        }
    }
}
