/*
 * Builds a report-group wizard root that offers three report variants. Each variant is its own
 * builder chain with its own model type and title. Every chain selects vehicles, then a date
 * range, and then finishes with the shared report end pages. The two detailed variants each pick a
 * single vehicle and end with the detailed preview description. They differ in the select page's
 * view context and in their model type. The summary variant uses a multi-select page described as
 * a vehicle list and ends with the summary preview description.
 */
using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.MultiSelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.SelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using Res = Fenmerex.OFV.Resources.Properties.Fleetviewer;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Reports
{
    /// <summary>
    /// Represents the wizard definition for the VehicleDistanceReport report.
    /// </summary>
    [WizardRoot("VehicleDistanceReport", "ViewEitheraDetailedOrSummarised", WizardGroup.Reports, 1100)]
    public sealed class VehicleDistanceReportWizardDefinition : OptionWizardDefinition
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="VehicleDistanceReportWizardDefinition"/> class.
        /// </summary>
        /// <param name="previousDefinition">The previous definition.</param>
        public VehicleDistanceReportWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
            // This is the same resource that the driver distance report's constructor assigns, so
            // both wizards show the same prompt text for their choice.
            OptionsDescription = Res.PleaseSelectaDetailedOrSummarised;
        }

        /// <summary>
        /// Gets the options for this wizard.
        /// </summary>
        /// <returns>Returns a <see cref="IList{T}"/> of <see cref="Tuple{T1,T2}"/> objects where T1 is the option and T2 is a <see cref="Lazy{T}"/> of <see cref="IWizardDefinition"/> object.</returns>
        protected override IList<Tuple<string, Lazy<IWizardDefinition>>> GetOptions()
        {
            // There are three builder arguments here, compared with two in the driver distance
            // report. The first two chains use the same single-select page and preview
            // description, and differ only in model type, title and view context (the
            // distance-report context or the VU select grid context). Only the summary chain
            // passes a description to its select page.
            return BuildOptions
            (
                MakeWizard().WithModelOfType<IVehicleDistanceReportDetailedCardInsertions>().WithTitle(Res.VehicleDistanceReportDetailedCardInsertion)
                    .AddPageWithViewContextOfType<PageSelectItemSelectedViewModel<IVehicleDTO>, VehicleDistanceReportPageViewContext>()
                    .AddPageOfType<PageDateRangeViewModel>()
                    .EndWithReportWizardEndPagesWithDescription(Res.DistanceReportPreviewDetailed),
                MakeWizard().WithModelOfType<IVehicleDistanceReportDetailMidnightValues>().WithTitle(Res.VehicleDistanceReportDetailedMidnightValues)
                    .AddPageWithViewContextOfType<PageSelectItemSelectedViewModel<IVehicleDTO>, VUSelectDataGridPageViewContext>()
                    .AddPageOfType<PageDateRangeViewModel>()
                    .EndWithReportWizardEndPagesWithDescription(Res.DistanceReportPreviewDetailed),
                MakeWizard().WithModelOfType<IVehicleDistanceReportSummary>().WithTitle(Res.VehicleDistanceReportSummary)
                    .AddPageWithViewContextOfType<PageMultiSelectItemViewModel<IVehicleDTO>, VUMultiSelectDataGridPageViewContext>(Res.VehicleList)                   
                    .AddPageOfType<PageDateRangeViewModel>()
                    .EndWithReportWizardEndPagesWithDescription(Res.DistanceReportPreviewSummary)
            );
        }
    }
}
