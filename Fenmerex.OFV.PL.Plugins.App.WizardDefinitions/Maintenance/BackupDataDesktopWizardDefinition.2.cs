/*
 * Defines the desktop database backup wizard over an IBackupDesktopDatabase model: pick a file
 * location, run an auto-advance page, then show a finish page. Besides being a Maintenance-group
 * root, the class implements IBackupReminderPopUpWizard and has a parameterless constructor.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Maintenance
{
    [WizardRoot(
       "BackupDatabase",
       "ThisWizardAllowsYouToBackup",
       WizardGroup.Maintenance,
       600)]
    public sealed class BackupDataDesktopWizardDefinition : WizardDefinitionBase, IBackupReminderPopUpWizard
    {
        /// <summary>
        /// Passes null as the previous definition, so a wizard created this way has no preceding
        /// definition to chain back to.
        /// </summary>
        public BackupDataDesktopWizardDefinition()
            :base(null)
        {

        }

        public BackupDataDesktopWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        protected override System.Collections.Generic.IList<Lazy<IPageViewModel>> InitialisePages()
        {
            // The browser page uses one resource string for both its description and its title.
            // The auto-advance page's description, BackingUpData, is the text shown while that
            // page is active.
            return MakeWizard()
                .WithModelOfType<IBackupDesktopDatabase>()
                .AddBrowserPageOfType<PageBrowseForFileViewModel>()
                    .WithDescription(Fleetviewer.PleaseSelectTheFileLocationFor)
                    .AndBrowserTitle(Fleetviewer.PleaseSelectTheFileLocationFor)
                .AddPageOfType<PageAutoAdvanceViewModel>()
                    .WithDescription(Fleetviewer.BackingUpData)
                .EndsWithFinishPageWithDescription(
                            Fleetviewer.DataHasBeenBackedUp, true);
        }
    }
}
