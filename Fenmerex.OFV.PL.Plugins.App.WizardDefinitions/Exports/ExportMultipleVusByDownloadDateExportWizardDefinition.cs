/*
 * Defines an export wizard whose pages ask, in order, for a date range, a set of VUs picked from a
 * vehicle data grid, an output file format and a destination folder, followed by an auto-advance
 * step and a finish page. Every page is bound through the builder to one model of type
 * IExportMultipleVusByDownloadDate.
 */
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.MultiSelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Common.Libraries.App.Attributes;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Exports
{
    [WizardRoot("ExportMultipleVusByDownloadDate", "ThisWizardAllowsYouToExportVu", WizardGroup.Export, 200)]
    [AdminOnly]
    public sealed class ExportMultipleVusByDownloadDateExportWizardDefinition : WizardDefinitionBase
    {
        public ExportMultipleVusByDownloadDateExportWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        /// <summary>
        /// Page order follows the builder chain: each WithDescription, WithPageViewContextOfType,
        /// AndOptions or AndBrowserTitle call configures the page added just before it.
        /// </summary>
        protected override System.Collections.Generic.IList<System.Lazy<WizardFramework.Contracts.PL.ViewModels.IPageViewModel>> InitialisePages()
        {
            return MakeWizard()
                .WithModelOfType<IExportMultipleVusByDownloadDate>()
                .AddPageOfType<PageDateRangeViewModel>()
                .WithDescription(Fleetviewer.SelectDateRange)
                .AddPageOfType<PageMultiSelectItemViewModel<IVehicleDTO>>()
                .WithPageViewContextOfType<VUMultiSelectDataGridPageViewContext>(Fleetviewer.PleaseSelectTheVusYou)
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
