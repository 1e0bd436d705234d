using System;
using System.ComponentModel.Composition;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DataExchange;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.DA.Plugins.App.Maintenance;
using Microsoft.Practices.Unity;

namespace Fenmerex.OFV.BL.Plugins.App.Maintenance
{
    /// <summary>
    ///     Registers the maintenance models and their data provider in the client's container when the wizard
    ///     definitions' bootstrapper composes the BL plug-ins (the delete model takes its "minimumAge" from its wizard).
    /// </summary>
    [Export(typeof(IPartImportsSatisfiedNotification))]
    public sealed class MaintenanceBootstrapper : IPartImportsSatisfiedNotification
    {
        public void OnImportsSatisfied()
        {
            var container = IoC.Get<IUnityContainer>();
            container.RegisterType<IMaintenanceDP, MaintenanceDP>();
            container.RegisterType<IDesktopBackupDP, MaintenanceDP>();
            container.RegisterType<IBackupDesktopDatabase, BackupDesktopDatabaseModel>();
            container.RegisterType<IBackupDatabase, BackupDatabaseModel>();
            container.RegisterType<IRestoreDesktopDatabase, RestoreDesktopDatabaseModel>();
            container.RegisterType<IRestoreDatabase, RestoreDatabaseModel>();
            container.RegisterType<IDeleteOldData, DeleteOldDataModel>();
            container.RegisterType<IBackupReminder, BackupReminderModel>();

            // the folder-choosing backup wizard resolves its two models separately: one instance is both
            var dataBackup = new Lazy<DataBackupModel>(() => new DataBackupModel(new MaintenanceDP()));
            container.RegisterType<IDataBackupModel>(new InjectionFactory(c => dataBackup.Value));
            container.RegisterType<IChooseBackupDataModel>(new InjectionFactory(c => dataBackup.Value));
        }
    }
}
