/*
 * Defines the overspeed events report wizard over an IOverspeedEventsReport model. The user picks
 * a date range, then the field to sort by, and the report end pages close the chain.
 */
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Reports
{
    [WizardRoot(
       "OverspeedEventsReport",
       "ViewAllTheOverspeedEventsOver",
       WizardGroup.Reports,
       200)]
    public sealed class OverspeedEventsReportWizardDefinition : ReportWizardDefinition<IOverspeedEventsReport>
    {
        public OverspeedEventsReportWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        protected override System.Collections.Generic.IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // The sort page takes a description followed by four strings. ofvDate appears both as
            // the second argument and among the three choices (date, driver, maximum speed), so
            // the value passed second matches one of the offered options.
            return BuildReportWizard()
                .WithModelOfType<IOverspeedEventsReport>()
                .AddPageOfType<PageDateRangeViewModel>()

                .AddSimpleOptionsPageWithDescriptionOptionsValue(
                    Fleetviewer.ChooseWhichFieldToSortBy, 
                    Fleetviewer.ofvDate,
                    Fleetviewer.ofvDate, Fleetviewer.ofvDriver, Fleetviewer.ofvMaxSpeed)

                .EndWithReportWizardEndPagesWithDescription(
                    Fleetviewer.OverspeedEventsPreview);
        }
    }
}
