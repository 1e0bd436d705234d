/*
 * Defines a vehicle data viewer wizard over an IAllVehicleActivitiesDataViewer model. The user
 * selects one vehicle and a start date, and the wizard then ends on a launcher page that opens the
 * activity viewer.
 */
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.DataViewer;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.SelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using Fenmerex.OFV.BL.Contracts.Plugins.App.ViewData;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.ViewData
{
    [WizardRoot(
        "VehicleData",
        "ThisViewDisplaysAllDataFora",
        WizardGroup.ViewData,
        400)]
    public sealed class VehicleDriverCrewActivityDataViewerWizardDefinition : WizardDefinitionBase
    {
        public VehicleDriverCrewActivityDataViewerWizardDefinition(
            WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        protected override System.Collections.Generic.IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // PageSelectItemSelectedViewModel is paired with VUSelectDataGridPageViewContext here,
            // the same single-vehicle selection used in the special-download exports. The chain
            // ends with a data-viewer launcher page carrying ActivityViewerViewContext, not a
            // finish page, so no completion message is configured.
            return MakeWizard()
                .WithModelOfType<IAllVehicleActivitiesDataViewer>()
                .AddPageOfType<PageSelectItemSelectedViewModel<IVehicleDTO>>()
                    .WithPageViewContextOfType<VUSelectDataGridPageViewContext>()
                .AddPageOfType<PageDateSelectViewModel>()
                    .WithDescription(Fleetviewer.SelectStartDateForaSeven)
                .EndsWithPageOfType<PageDataViewerLauncherViewModel>()
                    .WithPageViewContextOfType<ActivityViewerViewContext>();
        }
    }
}
