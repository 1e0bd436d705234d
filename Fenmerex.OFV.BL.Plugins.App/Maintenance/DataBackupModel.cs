using System.IO;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DataExchange;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Maintenance;

namespace Fenmerex.OFV.BL.Plugins.App.Maintenance
{
    /// <summary>
    ///     The desktop backup of the backup wizards that choose a folder: one instance serves as both models of a
    ///     wizard (the folder chosen, then the backup), writing a new backup file there, logged.
    /// </summary>
    public sealed class DataBackupModel : IDataBackupModel, IChooseBackupDataModel
    {
        private readonly IMaintenanceDP _provider;

        public DataBackupModel(IMaintenanceDP provider)
        {
            _provider = provider;
        }

        public string FolderPath { private get; set; }

        public void DoAction()
        {
            _provider.BackupDatabase(Path.Combine(FolderPath, BackupKind.NewFileName(".SBF")), BackupKind.Desktop, BackupKind.UserName);
        }
    }
}
