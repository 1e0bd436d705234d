/*
 * Builds the wizard that gathers the inputs for exporting speed records to a CSV file: a vehicle
 * selection, a date range and a file location, followed by an auto-advancing page and a finish
 * page. The pages come from a fluent builder started by MakeWizard and bound to the
 * IExportSpeedRecordsToCsvFile model, with each With… or And… call following the page it
 * configures.
 */
#region

using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.Common.Libraries.App.Attributes;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.SelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.Resources.Properties;
#endregion

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Exports
{

    [AdminOnly]
    [WizardRoot("ExportSpeedRecordsToCsvFile", "ThisWizardAllowsYouToExportAllSpeed", WizardGroup.Export, 800)]
    public sealed class ExportSpeedRecordsToCsvFileExportWizardDefinition : WizardDefinitionBase
    {

        /// <summary>
        /// Hands previousDefinition to WizardDefinitionBase unchanged; the class keeps no state of
        /// its own.
        /// </summary>
        public ExportSpeedRecordsToCsvFileExportWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {}

        /// <summary>
        /// The pages come back wrapped in Lazy, so a page view model is only built when its Value
        /// is first read.
        /// </summary>
        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            // The same resource string serves as the browser page's description and title and as
            // the auto-advance page's description.
            return MakeWizard()
                .WithModelOfType<IExportSpeedRecordsToCsvFile>()
                .AddPageOfType<PageSelectItemSelectedViewModel<IVehicleDTO>>()
                .WithPageViewContextOfType<VUSelectDataGridPageViewContext>()
                .AddPageOfType<PageDateRangeViewModel>()
                .WithDescription(Fleetviewer.SelectDateRange)
                .AddBrowserPageOfType<PageBrowseForCsvViewModel>()
                .WithDescription(Fleetviewer.PleaseSelectTheFileLocationForThe)
                .AndBrowserTitle(Fleetviewer.PleaseSelectTheFileLocationForThe)
                .AddPageOfType<PageAutoAdvanceViewModel>()
                .WithDescription(Fleetviewer.PleaseSelectTheFileLocationForThe)
                .EndsWithFinishPageWithDescription(Fleetviewer.DataHasBeenExportedToThe, true);
        }
    }
}
