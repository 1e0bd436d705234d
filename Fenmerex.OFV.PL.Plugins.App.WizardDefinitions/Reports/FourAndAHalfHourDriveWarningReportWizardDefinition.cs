/*
 * Defines the four-and-a-half-hour drive warning report wizard over an
 * IFourAndAHalfHourDriveWarningReport model. The user selects drivers and a date range, and the
 * report end pages follow.
 */
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.MultiSelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Reports
{
    [WizardRoot(
        "FourAndaHalfHourDrive",
        "ViewAllPeriodsOfDriveOver",
        WizardGroup.Reports,
        400)]
    public sealed class FourAndAHalfHourDriveWarningReportWizardDefinition : ReportWizardDefinition<IFourAndAHalfHourDriveWarningReport>
    {
        public FourAndAHalfHourDriveWarningReportWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        protected override System.Collections.Generic.IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // BuildReportWizard comes from the ReportWizardDefinition base, and the model type
            // given to WithModelOfType is the same as the base's generic argument.
            // EndWithReportWizardEndPagesWithDescription adds the closing pages with the report
            // title as their description. The date-range page gets no description of its own.
            return BuildReportWizard()
                .WithModelOfType<IFourAndAHalfHourDriveWarningReport>()

                .AddPageWithViewContextOfType
                    <PageMultiSelectItemViewModel<DA.Contracts.Plugins.App.DriverVehicle.DTOs.IDriverDTO>, 
                    DriverMultiSelectViewContext>(
                    Fleetviewer.SelectTheDriversYouWish)

                .AddPageOfType<PageDateRangeViewModel>()

                .EndWithReportWizardEndPagesWithDescription(
                    Fleetviewer.ofvrptFourAndAHalfDriveWarningReport);
        }
    }
}
