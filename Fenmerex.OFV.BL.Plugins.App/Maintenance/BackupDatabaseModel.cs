using Fenmerex.OFV.BL.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Maintenance;

namespace Fenmerex.OFV.BL.Plugins.App.Maintenance
{
    /// <summary>
    ///     Backs up the server's database to a new file in the server's backup folder, and logs it.
    /// </summary>
    public sealed class BackupDatabaseModel : IBackupDatabase
    {
        private readonly IMaintenanceDP _provider;

        public BackupDatabaseModel(IMaintenanceDP provider)
        {
            _provider = provider;
        }

        public void DoAction()
        {
            _provider.BackupDatabase(BackupKind.NewFileName(".bak"), BackupKind.Server, BackupKind.UserName);
        }
    }
}
