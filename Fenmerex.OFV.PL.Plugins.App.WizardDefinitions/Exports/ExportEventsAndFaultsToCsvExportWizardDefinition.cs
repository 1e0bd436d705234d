/*
 * Defines an option wizard that exports events and faults to CSV. It first asks the user to choose
 * between a vehicle branch and a driver branch, then runs the chosen sub-wizard. The two branches
 * differ only in model type, title, selected DTO type and grid view context. Each branch runs the
 * same steps: select an item, pick a date range, browse for a CSV file, auto-advance while
 * exporting, and finish.
 */
namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Exports
{
    using System;
    using System.Collections.Generic;
    using Fenmerex.OFV.Resources.Properties;
    using Common.Libraries.App.Attributes;
    using DA.Contracts.Plugins.App.DriverVehicle.DTOs;
    using BL.Contracts.Plugins.Ext.Exports;
    using Libraries.App.ViewContexts.SelectItemPages;
    using Libraries.App.ViewModels.Pages;
    using WizardFramework.Contracts.PL.ViewModels;
    using WizardFramework.Libraries.PL.Enums;
    using WizardFramework.Plugins.PL;
    using WizardFramework.Plugins.PL.Attributes;

    [WizardRoot("ExportEventsAndFaultsToCsv", "ThisWizardAllowsYouToExportAllEvents", WizardGroup.Management, 700)]
    [AdminOnly]
    public sealed class ExportEventsAndFaultsToCsvExportWizardDefinition : WizardFramework.Plugins.PL.OptionWizardDefinition
    {
        /// <summary>
        /// The previous definition goes to OptionWizardDefinition. OptionsDescription is set here,
        /// so the choice text is in place before any option is built.
        /// </summary>
        public ExportEventsAndFaultsToCsvExportWizardDefinition(WizardDefinitionBase previousDefinition) : base(previousDefinition)
        {
            OptionsDescription = Fleetviewer.PleaseChooseBetweenVehicleOrDriver;
        }


        /// <summary>
        /// Returns one entry per branch, built by BuildOptions from the two sub-wizards below. The
        /// entries follow the array order, so the vehicle branch comes before the driver branch.
        /// </summary>
        protected override IList<Tuple<string, Lazy<IWizardDefinition>>> GetOptions()
        {
            // In each branch the browser page receives the same resource twice, once as its
            // description and once as its browser title. The auto-advance page reuses that same
            // text. The finish page is given true in both branches. Any step added to one branch
            // has to be added to the other by hand to keep them alike.
            return BuildOptions
                ( new []
                    {
                        MakeWizard()
                            .WithModelOfType<IExportEventsAndFaultsForVehicleToCsv>()
                            .WithTitle(Fleetviewer.ofvVehicle)

                            .AddPageWithViewContextOfType<PageSelectItemSelectedViewModel<IVehicleDTO>, VUSelectDataGridPageViewContext>()
                
                            .AddPageWithDescription<PageDateRangeViewModel>(Fleetviewer.SelectDateRange)

                            .AddBrowserPageOfType<PageBrowseForCsvViewModel>(Fleetviewer.PleaseSelectTheFileLocationForThe, 
                                                                             Fleetviewer.PleaseSelectTheFileLocationForThe)
                
                            .AddPageWithDescription<PageAutoAdvanceViewModel>(Fleetviewer.PleaseSelectTheFileLocationForThe)

                            .EndsWithFinishPageWithDescription(Fleetviewer.DataHasBeenExportedToThe, true),

                        MakeWizard()
                            .WithModelOfType<IExportEventsAndFaultsForDriverToCsv>()
                            .WithTitle(Fleetviewer.ofvDriver)

                            .AddPageWithViewContextOfType<PageSelectItemSelectedViewModel<IDriverDTO>, DriverSelectDataGridPageViewContext>()
                
                            .AddPageWithDescription<PageDateRangeViewModel>(Fleetviewer.SelectDateRange)

                            .AddBrowserPageOfType<PageBrowseForCsvViewModel>(Fleetviewer.PleaseSelectTheFileLocationForThe, 
                                                                             Fleetviewer.PleaseSelectTheFileLocationForThe)
                
                            .AddPageWithDescription<PageAutoAdvanceViewModel>(Fleetviewer.PleaseSelectTheFileLocationForThe)

                            .EndsWithFinishPageWithDescription(Fleetviewer.DataHasBeenExportedToThe, true)
                    }
                );
        }

    }
}
