/*
 * Defines an administrator-only export wizard over an IExportCardDataByDriver model. The user
 * picks a driver, then a download from a date grid, then one of three file formats, then a
 * destination folder. An auto-advance page follows, and a finish page closes the wizard. Pages
 * appear in the order they are chained, so the driver is chosen before the download.
 */
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.Common.Libraries.App.Attributes;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Exports.DTOs;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.SelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Exports
{
    [WizardRoot(
        "ExportCardDataByDriver",
        "ThisWizardAllowsYouToExporta",
        WizardFramework.Libraries.PL.Enums.WizardGroup.Export,
        300)]
    [AdminOnly]
    public sealed class ExportCardDataByDriverExportWizardDefinition : WizardDefinitionBase
    {
        public ExportCardDataByDriverExportWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }
        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {

            return MakeWizard()
                .WithModelOfType<IExportCardDataByDriver>()
                .AddPageOfType<PageSelectItemSelectedViewModel<IDriverDTO>>()
                .WithPageViewContextOfType<DriverSelectDataGridPageViewContext>()
                .AddPageOfType<PageSelectItemSelectedViewModel<IDownloadDTO>>()
                .WithPageViewContextOfType<DownloadSelectDateDataGridViewContext>()
                .AddOptionsPageWithInitialValue()
                .WithDescription(Fleetviewer.ChooseWhichFileFormatYouWish)
                .AndOptions(Fleetviewer.ofvRestOfEurope, Fleetviewer.ofvSpain, Fleetviewer.ofvFrance)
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
