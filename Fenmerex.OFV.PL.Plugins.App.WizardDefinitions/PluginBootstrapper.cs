/*
 * Runs when MEF finishes composing this part. It registers the wizard definitions in the Unity
 * container obtained from the IoC helper and adds MEF catalogs for the business-layer plugin
 * assemblies matching three file patterns. It then asks the IoC helper for all
 * IPartImportsSatisfiedNotification exports, the same contract this class is exported under.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using Microsoft.Practices.Unity;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Admin;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.DataCentre;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Dongle;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Maintenance;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Startup;
using MefContrib.Integration.Unity;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions
{
    /// <summary>
    /// Exported under IPartImportsSatisfiedNotification, so MEF creates it when that contract is
    /// resolved and calls OnImportsSatisfied once its imports are composed.
    /// </summary>
    [Export(typeof(IPartImportsSatisfiedNotification))]
    internal sealed class PluginBootstrapper : IPartImportsSatisfiedNotification
    {
        public void OnImportsSatisfied()
        {
            // Registration has to come first: the lookup below can only return exports from the
            // plugin assemblies whose catalogs BuildContainer adds.
            BuildContainer();

            // The result is discarded, since the call is made only for its side effect: resolving
            // each exported IPartImportsSatisfiedNotification part, which MEF follows with that
            // part's own OnImportsSatisfied.
            IoC.Get<IEnumerable<IPartImportsSatisfiedNotification>>();
        }

        private static void BuildContainer()
        {

            var container = IoC.Get<IUnityContainer>();

            // The four named registrations are resolved by name together with their interface, and
            // the empty InjectionConstructor makes Unity use the parameterless constructor. For
            // example, resolving IBackupReminderPopUpWizard with the name "BackupReminder" yields
            // a BackupDataDesktopWizardDefinition.
            container.RegisterType<IBackupFrequencyReminderWizard, BackupFrequencyReminderWizardDefinition>("Standalone", new InjectionConstructor());
            container.RegisterType<IBackupReminderPopUpWizard, BackupDataDesktopWizardDefinition>("BackupReminder", new InjectionConstructor());
            container.RegisterType<IStartUpSequenceWizard, StartUpSequenceWizardDefinition>("FirstRun", new InjectionConstructor());
            container.RegisterType<IAutoDownloaderWizard, ImportDataFromDradavikToolWizardDefinition>("AutoDownloader", new InjectionConstructor());
            // The dongle registrations are unnamed defaults, one per interface, and each standard
            // and AD interface maps to its own class.
            container.RegisterType<IDongleWizardDefinition, DongleWizardDefinition>();
            container.RegisterType<IDongleWizardDefinitionAD, DongleWizardDefinitionAD>();
            container.RegisterType<IActivateDongleWizardDefinition, ActivateDongleWizardDefinition>();
            container.RegisterType<IActivateDongleWizardDefinitionAD, ActivateDongleWizardDefinitionAD>();
            container.RegisterType<IExpiredDongleWizardDefinition, ExpiredDongleWizardDefinition>();
            container.RegisterType<IExpiredDongleWizardDefinitionAD, ExpiredDongleWizardDefinitionAD>();
            container.RegisterType<IOverCookedDongleWizardDefinition, OvercookedDongleWizardDefinition>();
            container.RegisterType<IOverCookedDongleWizardDefinitionAD, OvercookedDongleWizardDefinitionAD>();
            container.RegisterType<IDongleNearlyExpiredWizardDefinition, DongleNearlyExpiredWizardDefinition>();
            container.RegisterType<IDongleNearlyExpiredWizardDefinitionAD, DongleNearlyExpiredWizardDefinitionAD>();

            // Each DirectoryCatalog scans the directory .\ for assemblies whose file names match
            // its pattern, and each is wrapped in an aggregate holding just that one catalog.
            var pluginsBLApp = new DirectoryCatalog(@".\", "*BL.Plugins.App.dll");
            var mergedAppBLApp = new AggregateCatalog(new ComposablePartCatalog[] { pluginsBLApp });
            // Each of the three assembly groups gets its own catalog and RegisterCatalog call, so
            // adding another plugin group means repeating this three-line pattern with a new file
            // mask.
            container.RegisterCatalog(mergedAppBLApp, false);

            var pluginsBLExtReports = new DirectoryCatalog(@".\", "*BL.Plugins.Ext.Reports.dll");
            var mergedAppBLExtReports = new AggregateCatalog(new ComposablePartCatalog[] { pluginsBLExtReports });
            container.RegisterCatalog(mergedAppBLExtReports, false);

            var pluginsBLExtExports = new DirectoryCatalog(@".\", "*BL.Plugins.Ext.Exports.dll");
            var mergedAppBLExtExports = new AggregateCatalog(new ComposablePartCatalog[] { pluginsBLExtExports });
            container.RegisterCatalog(mergedAppBLExtExports, false);
        }
    }
}
