/*
 * Defines the admin export of vehicle-unit data for one vehicle. Over an IExportVUDataByVehicle
 * model, the user picks a vehicle, then a download from a date grid, then a file format and a
 * target folder. An auto-advance page and a finish page close the wizard.
 */
namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Exports
{
    using System.Collections.Generic;
    using Fenmerex.OFV.Resources.Properties;
    using Common.Libraries.App.Attributes;
    using DA.Contracts.Plugins.App.Exports.DTOs;
    using DA.Contracts.Plugins.App.DriverVehicle.DTOs;
    using BL.Contracts.Plugins.Ext.Exports;
    using Libraries.App.ViewContexts.SelectItemPages;
    using Libraries.App.ViewModels.Pages;
    using WizardFramework.Contracts.PL.ViewModels;
    using WizardFramework.Libraries.PL.Enums;
    using WizardFramework.Plugins.PL;
    using WizardFramework.Plugins.PL.Attributes;

    [WizardRoot("ExportVuDataByVehicle", "ThisWizardAllowsYouToExport", WizardGroup.Management, 100)]
    [AdminOnly]
    public sealed class ExportVuDataByVehicleExportWizardDefinition : WizardDefinitionBase
    {
        public ExportVuDataByVehicleExportWizardDefinition(WizardDefinitionBase previousDefinition) : base(previousDefinition)
        {
        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // The vehicle and download pages are both PageSelectItemSelectedViewModel, differing
            // in their item type and view context. The vehicle page comes first in the sequence.
            // The format options repeat the card-export wizard's list and initial value: three
            // entries with RestOfEurope preselected. The browser page uses one resource for both
            // its description and its browser title. The finish page receives false.
            return MakeWizard()
                .WithModelOfType<IExportVUDataByVehicle>()
                .AddPageOfType<PageSelectItemSelectedViewModel<IVehicleDTO>>()
                .WithPageViewContextOfType<VUSelectDataGridPageViewContext>()
                
                .AddPageOfType<PageSelectItemSelectedViewModel<IDownloadDTO>>()
                .WithPageViewContextOfType<DownloadSelectDateDataGridViewContext>()

                .AddOptionsPageWithInitialValue()
                    .WithDescription(Fleetviewer.ChooseWhichFileFormatYouWish)
                    .AndOptions(new [] {Fleetviewer.ofvRestOfEurope, Fleetviewer.ofvSpain, Fleetviewer.ofvFrance})
                    .AndInitialValue(Fleetviewer.ofvRestOfEurope)

                .AddBrowserPageOfType<PageBrowseForFolderViewModel>()
                .WithDescription(Fleetviewer.PleaseSelectTheFileLocationForThe)
                .AndBrowserTitle(Fleetviewer.PleaseSelectTheFileLocationForThe)
                
                .AddPageOfType<PageAutoAdvanceViewModel>()
                .WithDescription(Fleetviewer.PleaseSelectTheFileLocationForThe)

                .EndsWithFinishPageWithDescription(Fleetviewer.DataHasBeenExportedToThe, false);
        }
    }
}
