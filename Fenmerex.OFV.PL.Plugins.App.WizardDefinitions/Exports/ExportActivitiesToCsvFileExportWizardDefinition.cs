/*
 * Builds an admin-only export-group wizard root that offers a choice between a vehicle sub-wizard
 * and a driver sub-wizard. Each sub-wizard is bound to its own model type. Both have the same
 * shape. First a single item is picked from a data grid, as a vehicle DTO or a driver DTO, each
 * with its own grid view context. Then come a date range, a page to browse for the CSV location
 * and an auto-advancing page. Last is a finish page built with suspectOnMoreInformation set to
 * true.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.Common.Libraries.App.Attributes;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.SelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using Res = Fenmerex.OFV.Resources.Properties.Fleetviewer;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Exports
{
    /// <summary>
    /// Represents the wizard definition for the ExportActivitiesToCsvFile report.
    /// </summary>
    [WizardRoot("ExportActivitiesToCsvFile", "ThisWizardAllowsYouToExportAllActivities", WizardGroup.Export, 600)]
    [AdminOnly]
    public sealed class ExportActivitiesToCsvFileExportWizardDefinition : OptionWizardDefinition
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="ExportActivitiesToCsvFileExportWizardDefinition"/> class.
        /// </summary>
        /// <param name="previousDefinition">The previous definition.</param>
        public ExportActivitiesToCsvFileExportWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
            // This text goes with the two options that GetOptions builds, after the base
            // constructor has stored the previous definition.
            OptionsDescription = Res.PleaseChooseBetweenVehicleOrDriver;
        }

        /// <summary>
        /// Gets the options for this wizard.
        /// </summary>
        /// <returns>Returns a <see cref="IList{T}"/> of <see cref="Tuple{T1,T2}"/> objects where T1 is the option and T2 is a <see cref="Lazy{T}"/> of <see cref="IWizardDefinition"/> object.</returns>
        protected override IList<Tuple<string, Lazy<IWizardDefinition>>> GetOptions()
        {
            // The value is read once and used six times: in each chain it is both arguments of
            // AddBrowserPageOfType and also the auto-advancing page's description. Changing this
            // variable therefore changes the browse prompt, the browser title and the progress
            // text of both sub-wizards at once.
            var description = Res.PleaseSelectTheFileLocationForThe;

            // The chains differ only in model type, title, the DTO type of the select page and its
            // grid view context. The date range, browse, auto-advance and finish steps are the
            // same, so an edit to one chain should normally be mirrored in the other.
            return BuildOptions(
                MakeWizard().WithModelOfType<IExportActivitiesForVehicleToCsvFile>().WithTitle(Res.ofvVehicle)
                    .AddPageWithViewContextOfType<PageSelectItemSelectedViewModel<IVehicleDTO>, VUSelectDataGridPageViewContext>()
                    .AddPageWithDescription<PageDateRangeViewModel>(Res.SelectDateRange)
                    .AddBrowserPageOfType<PageBrowseForCsvViewModel>(description, description)
                    .AddPageWithDescription<PageAutoAdvanceViewModel>(description)
                    .EndsWithFinishPageWithDescription(Res.DataHasBeenExportedToThe, suspectOnMoreInformation: true),
                MakeWizard().WithModelOfType<IExportActivitiesForDriverToCsvFile>().WithTitle(Res.ofvDriver)
                    .AddPageWithViewContextOfType<PageSelectItemSelectedViewModel<IDriverDTO>, DriverSelectDataGridPageViewContext>()
                    .AddPageWithDescription<PageDateRangeViewModel>(Res.SelectDateRange)
                    .AddBrowserPageOfType<PageBrowseForCsvViewModel>(description, description)
                    .AddPageWithDescription<PageAutoAdvanceViewModel>(description)
                    .EndsWithFinishPageWithDescription(Res.DataHasBeenExportedToThe, suspectOnMoreInformation: true)
            );
        }
    }
}
