/*
 * Defines the ViewData menu entry, at order 100, for viewing downloaded card activity. Over an
 * IDownloadedCardActivityDataViewer model, the user selects a driver from a data grid and then a
 * start date. The last page launches the data viewer with ActivityViewerViewContext. Unlike the
 * manual and maintenance wizards, it ends on a launcher page rather than a finish page.
 */
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.ViewData;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.DataViewer;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.SelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.ViewData
{
[WizardRoot( "DownloadedCardData", "ViewAllDataDownloadedFroma", WizardGroup.ViewData, 100 )]
public sealed class DownloadedCardActivityDataViewerWizardDefinition : WizardDefinitionBase
{
public DownloadedCardActivityDataViewerWizardDefinition( WizardDefinitionBase previousDefinition ) :
base( previousDefinition )
{
}

protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
{
return MakeWizard().
WithModelOfType<IDownloadedCardActivityDataViewer>().
AddPageOfType<PageSelectItemSelectedViewModel<IDriverDTO>>().
WithPageViewContextOfType<DriverSelectDataGridPageViewContext>().
AddPageOfType<PageDateSelectViewModel>().
WithDescription( Fleetviewer.SelectStartDateForaSeven).
EndsWithPageOfType<PageDataViewerLauncherViewModel>().
WithPageViewContextOfType<ActivityViewerViewContext>();
}
}
}
