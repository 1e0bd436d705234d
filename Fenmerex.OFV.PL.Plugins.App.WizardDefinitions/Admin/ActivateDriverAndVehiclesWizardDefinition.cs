/*
 * Sets up an Admin-group wizard root that offers two choices: drivers or vehicles. Each choice
 * leads to a short sub-wizard built with the fluent MakeWizard chain. The constructor sets the
 * prompt shown above the choices, and GetOptions hands the two finished chains to BuildOptions to
 * form the option list. Both sub-wizards have the same shape: a model type, a title, one
 * multi-select page and a finish page. They differ only in the list-provider model, the DTO type
 * and the view context.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.ListProviders;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.MultiSelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Admin
{
    /// <summary>
    /// The name and description arguments are plain string literals, not Fleetviewer resource
    /// properties like the rest of the file, so they are passed exactly as written.
    /// </summary>
    [WizardRoot(
        "ActiveInactiveDriversAndVehicles",
        "ThisOptionAllowsYouToSetWhich",
        WizardGroup.Admin,
        1200)]
    public sealed class ActivateDriverAndVehiclesWizardDefinition : OptionWizardDefinition
    {
        public ActivateDriverAndVehiclesWizardDefinition(
            WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
            OptionsDescription = Fleetviewer.PleaseSelectDriversOrVehiclesTo;
        }

        protected override System.Collections.Generic.IList<Tuple<string, Lazy<IWizardDefinition>>> GetOptions()
        {            
            // The two type arguments of each AddPageWithViewContextOfType call are paired per
            // branch: IDriverDTO goes with DriverMultiSelectViewContext and IVehicleDTO with
            // VUMultiSelectDataGridPageViewContext. Change them together.
            return BuildOptions(
                MakeWizard()                    
                    .WithModelOfType<IAllDriversLP>()
                    .WithTitle(Fleetviewer.ofvDrivers)
                    .AddPageWithViewContextOfType
                        <PageMultiSelectItemViewModel<IDriverDTO>, DriverMultiSelectViewContext>(
                             Fleetviewer.SelectedDriversWillAppearInDriver)
                    .EndsWithFinishPageWithDescription(
                        Fleetviewer.YourSelectionsHaveBeenSaved, true),

                MakeWizard()
                    .WithModelOfType<IAllVehiclesLP>()
                    .WithTitle(Fleetviewer.ofvVehicles)
                    .AddPageWithViewContextOfType
                        <PageMultiSelectItemViewModel<IVehicleDTO>, VUMultiSelectDataGridPageViewContext>(
                        Fleetviewer.SelectedVehiclesWillAppearInVehicle)
                    .EndsWithFinishPageWithDescription(
                        Fleetviewer.YourSelectionsHaveBeenSaved, true)
                );
        }
    }
}
