/*
 * Defines the Reports menu entry, at order 300, for driver activity totals. It derives from
 * ReportWizardDefinition for IDriverActivityTotalsReport and starts its chain with
 * BuildReportWizard rather than MakeWizard. The user picks drivers from a multi-select list shown
 * through DriverMultiSelectViewContext, then a date range. The report end pages finish the wizard
 * with the totals preview description.
 */
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.MultiSelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.SelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Reports
{
[WizardRoot( "DriverActivityTotalsReport", "ViewDriverActivityTotalsOvera", WizardGroup.Reports, 300 )]
public sealed class DriverActivityTotalsReportWizardDefinition : ReportWizardDefinition<IDriverActivityTotalsReport>
{
public DriverActivityTotalsReportWizardDefinition( WizardDefinitionBase previousDefinition ) :
base( previousDefinition )
{
}

protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
{
return BuildReportWizard().
WithModelOfType<IDriverActivityTotalsReport>().
AddPageWithViewContextOfType<PageMultiSelectItemViewModel<IDriverDTO>,DriverMultiSelectViewContext>( Fleetviewer.SelectTheDriversYouWish).
AddPageOfType<PageDateRangeViewModel>().
EndWithReportWizardEndPagesWithDescription( Fleetviewer.DriverActivityTotalsPreview );
}
}
}
