/*
 * Builds the events and faults report wizard, which asks for a date range and a sort field and
 * then ends with the shared report end pages. It derives from ReportWizardDefinition typed on
 * IEventsAndFaultsReport and starts its builder from BuildReportWizard.
 */
#region

using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;

#endregion

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Reports
{
    [WizardRoot("EventsAndFaultsReport", "ViewAllTheEventsAndFaults", WizardGroup.Reports, 100)]
    public sealed class EventsAndFaultsReportWizardDefinition : ReportWizardDefinition<IEventsAndFaultsReport>
    {

        /// <summary>
        /// Hands previousDefinition to the base class unchanged; no other setup is done here.
        /// </summary>
        public EventsAndFaultsReportWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {}

        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            // The options page offers two sort choices, date and vehicle. It also passes date as a
            // separate single value alongside that array.
            return
                BuildReportWizard().WithModelOfType<IEventsAndFaultsReport>()
                                   .AddPageOfType<PageDateRangeViewModel>()
                                   .AddSimpleOptionsPageWithDescriptionOptionsValue(Fleetviewer.ChooseWhichFieldToSortBy,
                                                                                    Fleetviewer.ofvDate,
                                                                                    new[] { Fleetviewer.ofvDate,
                                                                                    Fleetviewer.ofvVehicle })
                                   .EndWithReportWizardEndPagesWithDescription(Fleetviewer.EventsAndFaultsPreview);
        }
    }
}
