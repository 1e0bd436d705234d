/*
 * Defines an export wizard over an IExportDriverActivityTotalsToCsv model, marked AdminOnly as
 * well as registered as a WizardRoot. Its pages run in chain order: choose drivers, choose a date
 * range, browse for a CSV file location, an auto-advance page, then a finish page confirming the
 * export.
 */
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.Common.Libraries.App.Attributes;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.MultiSelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Exports
{
    [AdminOnly]
    [WizardRoot(
          "ExportDriverActivityTotalsToCsv",
          "ThisWizardAllowsYouToExportAllDriver", 
          WizardGroup.Export,
          900)]
    public sealed class ExportDriverActivityTotalsToCsvExportWizardDefinition : WizardDefinitionBase
    {
        public ExportDriverActivityTotalsToCsvExportWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        protected override System.Collections.Generic.IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // The auto-advance page reuses the browser page's description string
            // PleaseSelectTheFileLocationForThe rather than a text of its own, so both pages show
            // the same wording. The driver page passes its prompt through
            // WithPageViewContextOfType instead of WithDescription.
            return MakeWizard()
                .WithModelOfType<IExportDriverActivityTotalsToCsv>()
                .AddPageOfType<PageMultiSelectItemViewModel<IDriverDTO>>()
                    .WithPageViewContextOfType<DriverMultiSelectViewContext>(Fleetviewer.SelectTheDriversYouWish)
                .AddPageOfType<PageDateRangeViewModel>()
                    .WithDescription(Fleetviewer.SelectDateRange)
                .AddBrowserPageOfType<PageBrowseForCsvViewModel>()
                    .WithDescription(Fleetviewer.PleaseSelectTheFileLocationForThe)
                    .AndBrowserTitle(Fleetviewer.PleaseSelectTheFileLocationForThe)
                .AddPageOfType<PageAutoAdvanceViewModel>()
                .WithDescription(Fleetviewer.PleaseSelectTheFileLocationForThe)
                .EndsWithFinishPageWithDescription(
                            Fleetviewer.DataHasBeenExportedToThe, true);
        }
    }
}
