/*
 * Defines the Reports menu entry, at order 900, listing downloads with an invalid digital
 * signature. It shares the report base class and the BuildReportWizard start with the driver
 * totals report. It asks only for a date range over the IInvalidDigitalSignaturesReport model
 * before the report end pages.
 */
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.MultiSelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.Pickers;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.SelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Reports
{
[WizardRoot( "InvalidDigitalSignatures", "DisplayAllDownloadsWithAnInvalid", WizardGroup.Reports, 900 )]
public sealed class InvalidDigitalSignatureReportWizardDefinition : ReportWizardDefinition<IInvalidDigitalSignaturesReport>
{
public InvalidDigitalSignatureReportWizardDefinition( WizardDefinitionBase previousDefinition ) :
base( previousDefinition )
{
}

protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
{
// There is no driver or vehicle selection page, so the date range is the only input the user gives
// to this report.
return BuildReportWizard().
WithModelOfType<IInvalidDigitalSignaturesReport>().
AddPageOfType<PageDateRangeViewModel>().
EndWithReportWizardEndPagesWithDescription( Fleetviewer.ReportIsGeneratedBelowUseThe );
}
}
}
