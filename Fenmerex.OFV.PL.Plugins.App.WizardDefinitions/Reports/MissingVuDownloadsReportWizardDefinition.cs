/*
 * Defines the Reports menu entry, at order 600, for missing VU downloads as a choice between two
 * sub-wizards rather than one page list. The constructor sets the text shown with the options.
 * GetOptions hands BuildOptions a detailed wizard and a summary wizard, each with its own model
 * type, title, date range page, and report end pages with its own preview description.
 */
using System.Collections.Generic;
using System.Resources;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Reports
{
[WizardRoot( "MissingVuDownloadsReport", "ReportsAnyActivitiesWhichHaveBeenIdentified", WizardGroup.Reports, 600 )]
public sealed class MissingVuDownloadsReportWizardDefinition : OptionWizardDefinition
{
public MissingVuDownloadsReportWizardDefinition( WizardDefinitionBase previousDefinition ) :
base( previousDefinition )
{
OptionsDescription = Fleetviewer.PleaseSelectaDetailedOrSummarised;
}

protected override IList<System.Tuple<string, System.Lazy<IWizardDefinition>>> GetOptions()
{
// The two chains differ only in model, title and preview text, and the detailed one is passed
// first.
return BuildOptions( 
MakeWizard().
WithModelOfType<IMissingVUDownloadReportDetailed>().
WithTitle( Fleetviewer.MissingVuDownloadReportDetailed ).
AddPageOfType<PageDateRangeViewModel>().
EndWithReportWizardEndPagesWithDescription( Fleetviewer.MissingVuDownloadsPreview ),
MakeWizard().
WithModelOfType<IMissingVUDownloadReportSummary>().
WithTitle( Fleetviewer.MissingVuDownloadReportSummary ).
AddPageOfType<PageDateRangeViewModel>().
EndWithReportWizardEndPagesWithDescription( Fleetviewer.MissingVuDownloadsSummaryPreview) );
}
}
}
