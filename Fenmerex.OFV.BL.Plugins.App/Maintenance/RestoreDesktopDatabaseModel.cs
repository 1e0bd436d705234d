using Fenmerex.OFV.BL.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Maintenance;

namespace Fenmerex.OFV.BL.Plugins.App.Maintenance
{
    /// <summary>
    ///     Replaces the desktop database with the backup file the user chose.
    /// </summary>
    public sealed class RestoreDesktopDatabaseModel : IRestoreDesktopDatabase
    {
        private readonly IMaintenanceDP _provider;

        public RestoreDesktopDatabaseModel(IMaintenanceDP provider)
        {
            _provider = provider;
        }

        public string FilePath { private get; set; }

        public void DoAction()
        {
            _provider.RestoreDatabase(FilePath);
        }
    }
}
