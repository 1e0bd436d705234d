/*
 * Defines the card download reminder report wizard, listed under the Reports group with the value
 * 700 through its WizardRoot attribute. Over an ICardDownloadReminderReport model, it shows a
 * multi-select page of IReminder items and then the report end pages, described by the preview
 * resource text.
 */
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.MultiSelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using System;
using System.Collections.Generic;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Reports
{
    [WizardRoot("CardDownloadReminderReport", "ofvDownloadReminderDescriptionCard", WizardGroup.Reports, 700)]
    public sealed class CardDownloadReminderReportWizardDefinition : ReportWizardDefinition<ICardDownloadReminderReport>
    {
        /// <summary>
        /// Receives the definition this wizard is reached from and passes it on to
        /// ReportWizardDefinition.
        /// </summary>
        public CardDownloadReminderReportWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        /// <summary>
        /// Initialises the pages.
        /// </summary>
        /// <returns>A list of pages.</returns>
        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            // Uses BuildReportWizard from ReportWizardDefinition instead of MakeWizard. The page
            // view model and its ReminderMultiSelectViewContext are supplied together in one
            // AddPageWithViewContextOfType call.
            return BuildReportWizard()
                .WithModelOfType<ICardDownloadReminderReport>()
                .AddPageWithViewContextOfType<PageMultiAllSelectedItemViewModel<IReminder>, ReminderMultiSelectViewContext>()
                .EndWithReportWizardEndPagesWithDescription(Fleetviewer.CardDownloadReminderPreview);
        }
    }
}
