/*
 * Builds the first-run startup wizard, choosing its pages from an installation type read from the
 * registry. InitialisePages reads the "InstallationKey" value, maps it to an InstallationType, and
 * passes that to a builder pipeline. Every sequence starts with a startup message page and ends
 * with an installer feedback page and a finish page. Between them goes one of several per-type
 * sequences, each made from a fixed set of page helpers. The helpers come in default and extended
 * variants, so sequences differ only in which variants they pick and whether they include the
 * auto-advance page.
 */
using System;
using System.Collections.Generic;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.SelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Startup;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin.DTOs;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Startup
{
    public sealed class StartUpSequenceWizardDefinition : WizardDefinitionBase, IStartUpSequenceWizard
    {
        /// <summary>
        /// Passes null as the previous definition, whereas the export wizard receives one from its
        /// caller.
        /// </summary>
        public StartUpSequenceWizardDefinition()
            : base(null)
        {
        }

        /// <summary>
        /// The page list depends on the registry value read at the moment this method runs, not
        /// when the object is constructed.
        /// </summary>
        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            InstallationType installType = GetInstallationType();
            return BuildWizardFromInstallType(installType);
        }

        /// <summary>
        /// Any exception from reading the registry is logged by message only and swallowed. Startup
        /// then falls back to the Standalone sequence instead of failing.
        /// </summary>
        private InstallationType GetInstallationType()
        {
            try
            {
                string registryValue = RegistryReadWrite.GetRegistryValue("InstallationKey");
                return GetInstallTypeFromRegistryKey(registryValue);
            }
            catch (Exception ex)
            {
                DebugTrace.WriteLine(ex.Message, false, 9999);
            }

            return InstallationType.Standalone;
        }

        /// <summary>
        /// Matching is by exact string, so null, empty, padded values such as " 2" and unknown
        /// codes all reach the default branch and yield Standalone.
        /// </summary>
        private InstallationType GetInstallTypeFromRegistryKey(string installType)
        {
            switch (installType)
            {
                case "1":
                    return InstallationType.Standalone;
                case "2":
                    return InstallationType.LocalUpgradeBackupExists;
                case "3":
                    return InstallationType.UpgradeDBExistsDBVersionMatchApp;
                case "4":
                    return InstallationType.UpgradeDBExistsDBVersionNotMatchApp;
                case "5":
                    return InstallationType.UninstallReinstallOverride;
                case "6":
                    return InstallationType.UninstallReinstallNotOverride;
                default:
                    return InstallationType.Standalone;
            }
        }

        /// <summary>
        /// Assembly order matters because the builder appends pages. For example, registry value
        /// "4" maps to UpgradeDBExistsDBVersionNotMatchApp, giving a startup message page, then
        /// extended language, auto-advance, app database select, extended admin password and
        /// extended backup frequency pages, then feedback and finish.
        /// </summary>
        private IList<Lazy<IPageViewModel>> BuildWizardFromInstallType(InstallationType installType)
        {
            WizardDefinitionBase.IWizardPagesBuilder wizardDefinition = CreateWizardWithDisplayMessage();
            AddDynamicWizardSequence(installType, ref wizardDefinition);
            AddFeedbackPage(ref wizardDefinition);

            return wizardDefinition.EndsWithFinishPageWithDescription("YourSettingsHaveBeenSuccessfullyStored", true);
        }

        /// <summary>
        /// All later pages share the IStartupSequence model set here. The message page is given an
        /// empty description.
        /// </summary>
        private WizardDefinitionBase.IWizardPagesBuilder CreateWizardWithDisplayMessage()
        {
            return MakeWizard()
                .WithModelOfType<IStartupSequence>()
                .AddPageOfType<PageDisplayStartupMessageViewModel>()
                .WithDescription(string.Empty);
        }

        /// <summary>
        /// The feedback page is added after the install-specific pages for every installation type,
        /// just before the finish page.
        /// </summary>
        private void AddFeedbackPage(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            wizardDefinition
                .AddPageOfType<PageInstallerFeedbackViewModel>()
                .WithContextDetailsOf(Fleetviewer.ofvInstallation, true, false, true, false);
        }

        /// <summary>
        /// The default branch repeats the Standalone case, so any enum value without its own case
        /// gets the standalone pages.
        /// </summary>
        private void AddDynamicWizardSequence(InstallationType installType, ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            switch (installType)
            {
                case InstallationType.Standalone:
                    BuildStandAloneWizard(ref wizardDefinition);
                    break;
                case InstallationType.LocalUpgradeBackupExists:
                    BuildLocalUpgradeWizard(ref wizardDefinition);
                    break;
                case InstallationType.LocalUpgradeBackupDoesNotExist:
                    BuildLocalUpgradeNeverUsedWizard(ref wizardDefinition);
                    break;
                case InstallationType.UpgradeDBExistsDBVersionMatchApp:
                    BuildAppOnlyNewWizard(ref wizardDefinition);
                    break;
                case InstallationType.UpgradeDBExistsDBVersionNotMatchApp:
                    BuildAppOnlyUpgradeWizard(ref wizardDefinition);
                    break;
                case InstallationType.UninstallReinstallOverride:
                    BuildUninstallReinstallOverrideWizard(ref wizardDefinition);
                    break;
                case InstallationType.UninstallReinstallNotOverride:
                    BuildUninstallReinstallNoOverrideWizard(ref wizardDefinition);
                    break;
                default:
                    BuildStandAloneWizard(ref wizardDefinition);
                    break;
            }
        }

        /// <summary>
        /// Standalone is the only sequence that uses the default admin password page; every other
        /// sequence uses the extended one.
        /// </summary>
        private void BuildStandAloneWizard(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            AddDefaultLanguagePage(ref wizardDefinition);
            AddAutoAdvancePage(ref wizardDefinition);
            AddDefaultDatabaseSelectPage(ref wizardDefinition);
            AddDefaultAdminPasswordPage(ref wizardDefinition);
            AddDefaultBackupReminderPage(ref wizardDefinition);
        }

        /// <summary>
        /// The local upgrade sequences have no auto-advance page between the language and database
        /// pages.
        /// </summary>
        private void BuildLocalUpgradeWizard(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            AddExtendedLanguagePage(ref wizardDefinition);
            AddExtendedDatabaseSelectPage(ref wizardDefinition);
            AddExtendedAdminPasswordPage(ref wizardDefinition);
            AddExtendedBackupFrequncyPage(ref wizardDefinition);
        }

        /// <summary>
        /// This sequence adds exactly the same pages in the same order as BuildLocalUpgradeWizard.
        /// </summary>
        private void BuildLocalUpgradeNeverUsedWizard(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            AddExtendedLanguagePage(ref wizardDefinition);
            AddExtendedDatabaseSelectPage(ref wizardDefinition);
            AddExtendedAdminPasswordPage(ref wizardDefinition);
            AddExtendedBackupFrequncyPage(ref wizardDefinition);
        }

        /// <summary>
        /// Both app-only sequences use the app database select page instead of either standard
        /// database select page.
        /// </summary>
        private void BuildAppOnlyNewWizard(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            AddDefaultLanguagePage(ref wizardDefinition);
            AddAutoAdvancePage(ref wizardDefinition);
            AddExtendedAppDatabaseSelectPage(ref wizardDefinition);
            AddExtendedAdminPasswordPage(ref wizardDefinition);
            AddDefaultBackupReminderPage(ref wizardDefinition);
        }

        /// <summary>
        /// This sequence differs from BuildAppOnlyNewWizard in the extended language page and the
        /// extended backup frequency page.
        /// </summary>
        private void BuildAppOnlyUpgradeWizard(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            AddExtendedLanguagePage(ref wizardDefinition);
            AddAutoAdvancePage(ref wizardDefinition);
            AddExtendedAppDatabaseSelectPage(ref wizardDefinition);
            AddExtendedAdminPasswordPage(ref wizardDefinition);
            AddExtendedBackupFrequncyPage(ref wizardDefinition);
        }

        /// <summary>
        /// The two reinstall sequences differ only in the final backup page: the default reminder
        /// here, the extended frequency page in the no-override case.
        /// </summary>
        private void BuildUninstallReinstallOverrideWizard(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            AddDefaultLanguagePage(ref wizardDefinition);
            AddAutoAdvancePage(ref wizardDefinition);
            AddDefaultDatabaseSelectPage(ref wizardDefinition);
            AddExtendedAdminPasswordPage(ref wizardDefinition);
            AddDefaultBackupReminderPage(ref wizardDefinition);
        }

        private void BuildUninstallReinstallNoOverrideWizard(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            AddDefaultLanguagePage(ref wizardDefinition);
            AddAutoAdvancePage(ref wizardDefinition);
            AddDefaultDatabaseSelectPage(ref wizardDefinition);
            AddExtendedAdminPasswordPage(ref wizardDefinition);
            AddExtendedBackupFrequncyPage(ref wizardDefinition);
        }

        /// <summary>
        /// Default and extended page helpers pass the same context key and flags; only the view
        /// model type differs.
        /// </summary>
        private void AddDefaultLanguagePage(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            wizardDefinition
                .AddPageOfType<PageInternationalSettingsViewModel>()
                .WithContextDetailsOf("InternationalSettings", true, false, true, false);
        }

        private void AddAutoAdvancePage(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            wizardDefinition
                .AddPageOfType<PageAutoAdvanceViewModel>()
                .WithDescription(Fleetviewer.Loading);
        }

        /// <summary>
        /// The default backup page is a select-item page over IBackupFrequencyDTO with the reminder
        /// view context attached.
        /// </summary>
        private void AddDefaultBackupReminderPage(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            wizardDefinition
                .AddPageOfType<PageSelectItemSelectedViewModel<IBackupFrequencyDTO>>()
                .WithPageViewContextOfType<BackupFrequencyReminderViewContext>();
        }

        private void AddDefaultDatabaseSelectPage(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            wizardDefinition
                .AddPageOfType<PageDatabaseSelectViewModel>()
                .WithContextDetailsOf("DatabaseConfiguration", true, false, true, false);
        }

        /// <summary>
        /// The admin password pages pass false as the third flag, where the language, database and
        /// feedback pages pass true.
        /// </summary>
        private void AddDefaultAdminPasswordPage(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            wizardDefinition
                .AddPageOfType<PageChangeAdminPasswordViewModel>()
                .WithContextDetailsOf("ChangeAdministratorPassword", true, false, false, false);
        }

        private void AddExtendedLanguagePage(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            wizardDefinition
                .AddPageOfType<PageInternationalSettingsExtViewModel>()
                .WithContextDetailsOf("InternationalSettings", true, false, true, false);
        }

        private void AddExtendedDatabaseSelectPage(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            wizardDefinition
                .AddPageOfType<PageDatabaseSelectExtViewModel>()
                .WithContextDetailsOf("DatabaseConfiguration", true, false, true, false);
        }

        private void AddExtendedAppDatabaseSelectPage(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            wizardDefinition
                .AddPageOfType<PageAppDatabaseSelectViewModel>()
                .WithContextDetailsOf("DatabaseConfiguration", true, false, true, false);
        }

        private void AddExtendedAdminPasswordPage(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            wizardDefinition
                .AddPageOfType<PageChangeAdminPasswordExtViewModel>()
                .WithContextDetailsOf("ChangeAdministratorPassword", true, false, false, false);
        }

        /// <summary>
        /// The extended backup page uses a different view model but the same
        /// BackupFrequencyReminderViewContext as the default reminder page.
        /// </summary>
        private void AddExtendedBackupFrequncyPage(ref WizardDefinitionBase.IWizardPagesBuilder wizardDefinition)
        {
            wizardDefinition
                .AddPageOfType<PageBackupReminderViewModel<IBackupFrequencyDTO>>()
                .WithPageViewContextOfType<BackupFrequencyReminderViewContext>();
        }
    }
}
