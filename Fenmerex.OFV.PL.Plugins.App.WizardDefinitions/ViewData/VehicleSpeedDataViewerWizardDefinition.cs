/*
 * Defines the ViewData menu entry, at order 500, for vehicle speed data over an
 * IVehicleSpeedDataViewer model. It has the same three-step shape as the card activity viewer,
 * with a few swaps. A vehicle grid of IVehicleDTO items through VUSelectDataGridPageViewContext
 * replaces the driver grid, the date page carries its own prompt, and the launcher page uses
 * SpeedViewerViewContext.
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
[WizardRoot("ofvSpeedData", "ViewAllSpeedDataFora", WizardGroup.ViewData, 500)]
public sealed class VehicleSpeedDataViewerWizardDefinition : WizardDefinitionBase
{
public VehicleSpeedDataViewerWizardDefinition( WizardDefinitionBase previousDefinition )
 : base( previousDefinition )
{
}

protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
{
return MakeWizard().
WithModelOfType<IVehicleSpeedDataViewer>().
AddPageOfType<PageSelectItemSelectedViewModel<IVehicleDTO>>().
WithPageViewContextOfType<VUSelectDataGridPageViewContext>().
AddPageOfType<PageDateSelectViewModel>().
WithDescription( Fleetviewer.SelectTheDateToView).
EndsWithPageOfType<PageDataViewerLauncherViewModel>().
WithPageViewContextOfType<SpeedViewerViewContext>();
}
}
}
