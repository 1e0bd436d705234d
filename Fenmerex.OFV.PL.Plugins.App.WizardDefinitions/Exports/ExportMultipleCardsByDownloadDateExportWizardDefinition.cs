/*
 * Defines the admin export of several drivers' card data chosen by download date. The page order
 * is: date range, multi-select of drivers, file-format option page, folder browser, auto-advance
 * page, and a finish page. All the pages share one IExportMultipleCardsByDownloadDate model.
 */
namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Exports
{
    using System.Collections.Generic;
    using Fenmerex.OFV.Resources.Properties;
    using Common.Libraries.App.Attributes;
    using DA.Contracts.Plugins.App.DriverVehicle.DTOs;
    using BL.Contracts.Plugins.Ext.Exports;
    using Libraries.App.ViewContexts.MultiSelectItemPages;
    using Libraries.App.ViewModels.Pages;
    using WizardFramework.Contracts.PL.ViewModels;
    using WizardFramework.Libraries.PL.Enums;
    using WizardFramework.Plugins.PL;
    using WizardFramework.Plugins.PL.Attributes;

    [WizardRoot("ExportMultipleCardsByDownloadDate", "ThisWizardAllowsYouToExportCard", WizardGroup.Management, 400)]
    [AdminOnly]
    public sealed class ExportMultipleCardsByDownloadDateExportWizardDefinition : WizardDefinitionBase
    {
        public ExportMultipleCardsByDownloadDateExportWizardDefinition(WizardDefinitionBase previousDefinition) : base(previousDefinition)
        {
        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // The options page lists three formats in the order RestOfEurope, Spain, France and
            // starts on RestOfEurope. AndInitialValue is given the same resource as the first
            // array entry, so renaming one of these resources means updating both places. The date
            // range comes before driver selection here. The finish page receives false, where the
            // backup and CSV exports pass true.
            return MakeWizard()
                .WithModelOfType<IExportMultipleCardsByDownloadDate>()
                
                .AddPageOfType<PageDateRangeViewModel>()
                .WithDescription(Fleetviewer.SelectDateRange)

                .AddPageOfType<PageMultiSelectItemViewModel<IDriverDTO>>()
                .WithPageViewContextOfType<DriverMultiSelectViewContext>(Fleetviewer.PleaseSelectTheCardsYou)

                .AddOptionsPageWithInitialValue()
                    .WithDescription(Fleetviewer.ChooseWhichFileFormatYouWish)
                    .AndOptions(new[] { Fleetviewer.ofvRestOfEurope, Fleetviewer.ofvSpain, Fleetviewer.ofvFrance })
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
