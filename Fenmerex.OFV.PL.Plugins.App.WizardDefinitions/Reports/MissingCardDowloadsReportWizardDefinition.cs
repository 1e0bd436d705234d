/*
 * Defines a missing card downloads report that offers a choice between two sub-wizards, one
 * detailed and one summary. The constructor sets the text shown with that choice. GetOptions
 * builds both alternatives, each a titled wizard with a date range page followed by the report end
 * pages and its own preview text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;


namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Reports
{
    [WizardRoot(
        "MissingCardDownloadsReport",
        "ReportsAnyActivitiesWhichHaveBeen",
        WizardFramework.Libraries.PL.Enums.WizardGroup.Reports,
        500)]
    public sealed class MissingCardDowloadsReportWizardDefinition : OptionWizardDefinition
    {
           public MissingCardDowloadsReportWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
            OptionsDescription = Fleetviewer.PleaseSelectaDetailedOrSummarised;
        }

        protected override IList<Tuple<string, Lazy<IWizardDefinition>>> GetOptions()
        {
            // The detailed wizard is passed first and the summary second. The two chains differ
            // only in model type, title and preview text, so a change to one usually belongs in
            // both.
            return BuildOptions(
                MakeWizard()
                    .WithModelOfType<IMissingCardDownloadsReportDetailed>()
                    .WithTitle(Fleetviewer.MissingCardDownloadReportDetailed)
                    .AddPageOfType<PageDateRangeViewModel>()
                    .EndWithReportWizardEndPagesWithDescription(Fleetviewer.MissingCardDownloadsPreview),
                MakeWizard()
                    .WithModelOfType<IMissingCardDownloadsReportSummary>()
                    .WithTitle(Fleetviewer.MissingCardDownloadReportSummary)
                    .AddPageOfType<PageDateRangeViewModel>()
                    .EndWithReportWizardEndPagesWithDescription(Fleetviewer.MissingCardDownloadsSummaryPreview)
                );
        }
    
 }
}
