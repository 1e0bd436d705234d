/*
 * Defines a settings wizard, listed through its WizardRoot attribute in the EditSettings group
 * with the value 800. It works on an IDataEntry model. There is a single data entry page, followed
 * by a finish page that confirms the settings were stored.
 */
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using System;
using System.Collections.Generic;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Admin
{
    /// <summary>
    /// Card Download Reminder Report Settings
    /// </summary>
    [WizardRoot("VuCardDownloadReminderReportSettings","ThisOptionAllowsYouToChangeThe",WizardGroup.EditSettings, 800)]
    public sealed class VUCardReminderReportSettings : WizardDefinitionBase
    {
        /// <summary>
        /// Takes the definition this wizard is reached from and passes it to the base class, while
        /// the other wizards in this group pass null.
        /// </summary>
        public VUCardReminderReportSettings(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        /// <summary>
        /// Initialises the pages.
        /// </summary>
        /// <returns>A list of pages.</returns>
        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            // Builds the page list through the base class's fluent builder: one
            // PageDataEntryViewModel paired with an IDataEntryPageViewContext, then a finish page
            // carrying the stored-settings resource text as its description.
            return MakeWizard()
            .WithModelOfType<IDataEntry>()
            .AddPageOfType<PageDataEntryViewModel>()
            .WithPageViewContextOfType<IDataEntryPageViewContext>()
            .EndsWithFinishPageWithDescription(Fleetviewer.YourSettingsHaveBeenSuccessfullyStored);
        }
    }
}
