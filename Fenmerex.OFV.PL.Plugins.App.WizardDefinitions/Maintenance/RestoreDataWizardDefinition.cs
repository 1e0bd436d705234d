/*
 * Defines the server database restore wizard in the Settings group. Over an IRestoreDatabase
 * model, it first hosts ServerDatabaseRestoreDialogPageViewModel as an embedded dialog with an
 * IRestoreServerDatabaseViewContext. An auto-advancing page described as restoring the database
 * follows, then a finish page.
 */
namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Maintenance
{
    using System.Collections.Generic;
    using Fenmerex.OFV.Resources.Properties;
    using BL.Contracts.Plugins.App.Maintenance;
    using Contracts.Libraries.App.ViewContexts;
    using Libraries.App.ViewModels.Dialogs;
    using Libraries.App.ViewModels.Pages;
    using WizardFramework.Contracts.PL.ViewModels;
    using WizardFramework.Libraries.PL.Enums;
    using WizardFramework.Plugins.PL;
    using WizardFramework.Plugins.PL.Attributes;

    [WizardRoot("RestoreDatabaseServer", "ThisWizardAllowsTheRestorationOfa", WizardGroup.Settings, 900)]
    public sealed class RestoreDataWizardDefinition : WizardDefinitionBase
    {
        public RestoreDataWizardDefinition(WizardDefinitionBase previousDefinition) : base(previousDefinition)
        {
        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // Unlike the licence wizard, the embedded dialog page here is added mid-sequence
            // rather than ending the wizard, so the steps after it still run. The finish page
            // receives true, as in the backup wizard.
            return MakeWizard()
                .WithModelOfType<IRestoreDatabase>()
                
                .AddEmbeddedDialogPageThatDisplaysADialogOfType
                    <ServerDatabaseRestoreDialogPageViewModel>()
                    .WithDialogViewContextOfType
                        <IRestoreServerDatabaseViewContext>()
                
                .AddPageOfType<PageAutoAdvanceViewModel>()
                    .WithDescription(Fleetviewer.RestoringDatabase)
                
                .EndsWithFinishPageWithDescription(Fleetviewer.DataHasBeenRestored, true);
        }
    }
}
