/*
 * Maps contract interfaces to their implementations in the Unity container once MEF has composed
 * this exported part. Composition creates the class and calls OnImportsSatisfied, which fetches
 * the container through IoC and registers the data providers, validation, user, settings,
 * download-tool and start-up models. No lifetime manager is given, so each resolve builds a new
 * instance.
 */
using System.ComponentModel.Composition;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin.Validation;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Startup;
using Fenmerex.OFV.BL.Plugins.App.Admin.DownloadTool;
using Fenmerex.OFV.BL.Plugins.App.Login;
using Fenmerex.OFV.BL.Plugins.App.Settings;
using Fenmerex.OFV.BL.Plugins.App.Startup;
using Fenmerex.OFV.BL.Plugins.App.Users;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.ListProviders;
using Fenmerex.OFV.DA.Plugins.App.Admin;
using Fenmerex.OFV.DA.Plugins.App.DriverVehicle;
using Microsoft.Practices.Unity;

namespace Fenmerex.OFV.BL.Plugins.App.Admin
{
    /// <summary>
    ///     Registers the login, users, settings, start-up and admin models, and the drivers' and vehicles' lists, in the
    ///     client's container when the wizard definitions' bootstrapper composes the BL plug-ins.
    /// </summary>
    [Export(typeof(IPartImportsSatisfiedNotification))]
    public sealed class AdminBootstrapper : IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// MEF calls this after satisfying the part's imports. The part declares none, so the call
        /// follows its creation. It must run before anything resolves these interfaces, or Unity
        /// cannot build them.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // The container comes from the IoC locator, not an import, so it must already be
            // registered there when composition runs.
            var container = IoC.Get<IUnityContainer>();
            container.RegisterType<IAllDriversLP, AllDriversLP>();
            container.RegisterType<IAllVehiclesLP, AllVehiclesLP>();
            // AdminSettingsDP is also created with new by the reminder models, so resolving
            // IBackupReminderDP and those models use the same class.
            container.RegisterType<IBackupReminderDP, AdminSettingsDP>();
            container.RegisterType<IUserLoginDP, UserLoginModel>();
            container.RegisterType<IUserValidation, UserValidation>();
            container.RegisterType<IAddUser, AddUserModel>();
            container.RegisterType<IEditUser, EditUserModel>();
            container.RegisterType<IDeleteUser, DeleteUserModel>();
            container.RegisterType<IBackupFrequencyReminder, BackupFrequencyReminderModel>();
            // IDataEntry resolves only to the reminder report settings model. Unity keeps one
            // default mapping per interface, so a later registration would replace this one.
            container.RegisterType<IDataEntry, ReminderReportSettingsModel>();
            container.RegisterType<IDatabaseSelect, DatabaseSelectModel>();
            container.RegisterType<IInternationalSettings, InternationalSettingsModel>();
            // Each download-tool model resolved gets its own Settings dictionary and drive watch.
            container.RegisterType<IConfigureDradavikTool, ConfigureDradavikToolModel>();
            container.RegisterType<ISetDradavikToolRegion, SetDradavikToolRegionModel>();
            container.RegisterType<IStartupSequence, StartupSequenceModel>();
        }
    }
}
