/*
 * Offers four special-download exports as options of one root in the Export group. GetOptions
 * builds four sub-wizards that share one page sequence: pick a vehicle, pick one of its downloads,
 * pick a destination, an auto-advance page, and a finish page. Only the model type and title
 * change between them, plus the destination browser in the fourth. A single local string serves as
 * the description and title of every destination page and as the auto-advance description.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Exports.DTOs;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.SelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Exports
{
    [WizardRoot(
        "ExportSpecialDownloads",
        "ThisOptionAllowsYouToExport",
        WizardGroup.Export,
        1000)]
    public sealed class ExportSpecialDownloadsToCsvExportWizardDefinition : OptionWizardDefinition
    {
        public ExportSpecialDownloadsToCsvExportWizardDefinition(
            WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
            // The prompt is set after the base constructor has run, which is the only state this
            // class sets itself.
            OptionsDescription = Fleetviewer.SelectaSpecialDownloadFileTo;
        }

        protected override System.Collections.Generic.IList<Tuple<string, System.Lazy<IWizardDefinition>>> GetOptions()
        {
            // Read once and reused twelve times below: as both arguments of each browser page and
            // as each auto-advance description. Changing this one assignment changes all of them.
            string csv = Fleetviewer.PleaseSelectTheFileLocationForThe;

            // Each branch pairs PageSelectItemSelectedViewModel with
            // VUSelectDataGridPageViewContext for vehicles and
            // DownloadSelectDateDataGridViewContext for downloads. The vehicle page comes first in
            // every branch. The first three branches browse with PageBrowseForCsvViewModel. The
            // fourth, for multiple files, uses PageBrowseForFolderViewModel, so it asks for a
            // folder rather than a single file. Keep the branches in step when editing the shared
            // pages.
            return BuildOptions(
                MakeWizard()
                    .WithModelOfType<IExportSpecialDownloadVehicleSpeedDataToCsv>()
                    .WithTitle(Fleetviewer.ofvVehicleSpeedData)
                    .AddPageWithViewContextOfType
                    <PageSelectItemSelectedViewModel<IVehicleDTO>, VUSelectDataGridPageViewContext>()
                    .AddPageWithViewContextOfType
                    <PageSelectItemSelectedViewModel<IDownloadDTO>, DownloadSelectDateDataGridViewContext>()
                    .AddBrowserPageOfType<PageBrowseForCsvViewModel>(csv, csv)
                    .AddPageWithDescription<PageAutoAdvanceViewModel>(csv)
                    .EndsWithFinishPageWithDescription(
                        Fleetviewer.DataHasBeenExportedToThe, true),

                MakeWizard()
                    .WithModelOfType<IExportSpecialDownloadEngineSpeedDataToCsv>()
                    .WithTitle(Fleetviewer.ofvEngineSpeedData)
                    .AddPageWithViewContextOfType
                        <PageSelectItemSelectedViewModel<IVehicleDTO>, VUSelectDataGridPageViewContext>()
                    .AddPageWithViewContextOfType
                        <PageSelectItemSelectedViewModel<IDownloadDTO>, DownloadSelectDateDataGridViewContext>()
                    .AddBrowserPageOfType<PageBrowseForCsvViewModel>(csv, csv)
                    .AddPageWithDescription<PageAutoAdvanceViewModel>(csv)
                    .EndsWithFinishPageWithDescription(
                        Fleetviewer.DataHasBeenExportedToThe, true),

                MakeWizard()
                    .WithModelOfType<IExportSpecialDownloadD1D2StatusToCsv>()
                    .WithTitle(Fleetviewer.D1D2Status)
                    .AddPageWithViewContextOfType
                        <PageSelectItemSelectedViewModel<IVehicleDTO>, VUSelectDataGridPageViewContext>()
                    .AddPageWithViewContextOfType
                        <PageSelectItemSelectedViewModel<IDownloadDTO>, DownloadSelectDateDataGridViewContext>()
                    .AddBrowserPageOfType<PageBrowseForCsvViewModel>(csv, csv)
                    .AddPageWithDescription<PageAutoAdvanceViewModel>(csv)
                    .EndsWithFinishPageWithDescription(
                        Fleetviewer.DataHasBeenExportedToThe, true),

                MakeWizard()
                    .WithModelOfType<IExportSpecialDownloadMultipleToCsv>()
                    .WithTitle(Fleetviewer.ofvMultipleSpecialDownloadFile)
                    .AddPageWithViewContextOfType
                        <PageSelectItemSelectedViewModel<IVehicleDTO>, VUSelectDataGridPageViewContext>()
                    .AddPageWithViewContextOfType
                        <PageSelectItemSelectedViewModel<IDownloadDTO>, DownloadSelectDateDataGridViewContext>()
                    .AddBrowserPageOfType<PageBrowseForFolderViewModel>(csv, csv) 
                    .AddPageWithDescription<PageAutoAdvanceViewModel>(csv)
                    .EndsWithFinishPageWithDescription(
                        Fleetviewer.DataHasBeenExportedToThe, true)
                );
        }
    }
}
