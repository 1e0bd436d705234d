/*
 * Defines the server database backup wizard in the Settings group. It has no AdminOnly attribute.
 * Over an IBackupDatabase model it shows one auto-advancing page, described as backing up the
 * database, followed by a finish page reporting success.
 */
namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Maintenance
{
    using System.Collections.Generic;
    using Fenmerex.OFV.Resources.Properties;
    using BL.Contracts.Plugins.App.Maintenance;
    using Libraries.App.ViewModels.Pages;
    using WizardFramework.Contracts.PL.ViewModels;
    using WizardFramework.Libraries.PL.Enums;
    using WizardFramework.Plugins.PL;
    using WizardFramework.Plugins.PL.Attributes;

    [WizardRoot("BackupDatabaseServer", "ThisWizardAllowsYouToBackupThe", WizardGroup.Settings, 800)]
    public sealed class BackupDataWizardDefinition : WizardDefinitionBase
    {
        public BackupDataWizardDefinition(WizardDefinitionBase previousDefinition) : base(previousDefinition)
        {
        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // Only two pages are built, so the user sees no choices or inputs before the backup
            // page.
            return MakeWizard()
                .WithModelOfType<IBackupDatabase>()
                
                .AddPageOfType<PageAutoAdvanceViewModel>()
                .WithDescription(Fleetviewer.BackingUpDatabase)
                
                .EndsWithFinishPageWithDescription(Fleetviewer.ServerDatabaseBackupWasSuccessful, true);
        }
    }
}
