/*
 * Defines the driver activity data viewer wizard in the ViewData group. Over an
 * IAllDriverActivitiesDataViewer model, the user selects one driver from a data grid and then a
 * start date. The final page is a data-viewer launcher configured with ActivityViewerViewContext.
 */
namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.ViewData
{
    using System;
    using System.Collections.Generic;
    using Fenmerex.OFV.Resources.Properties;
    using Common.Libraries.App.XCut.Enums;
    using DA.Contracts.Plugins.App.DriverVehicle.DTOs;
    using BL.Contracts.Plugins.App.ViewData;
    using Contracts.Plugins.App.WizardDefinitions;
    using Libraries.App.ViewContexts.DataViewer;
    using Libraries.App.ViewContexts.SelectItemPages;
    using Libraries.App.ViewModels.Pages;
    using WizardFramework.Contracts.PL.ViewModels;
    using WizardFramework.Libraries.PL.Enums;
    using WizardFramework.Plugins.PL;
    using WizardFramework.Plugins.PL.Attributes;

    [WizardRoot("DriverData", "ThisViewDisplaysAllDataFor", WizardGroup.ViewData, 300)]
    public sealed class DriverVehicleActivityDataViewerWizardDefinition : WizardDefinitionBase
    {
        /// <summary>
        /// The previous definition is forwarded to the base, so this wizard can follow another
        /// definition.
        /// </summary>
        public DriverVehicleActivityDataViewerWizardDefinition(WizardDefinitionBase previousDefinition) : base(previousDefinition)
        {
        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // The driver grid and the date page both come before the launcher, which is the last
            // page and uses a page view context rather than a description. This wizard has no
            // finish page; the launcher ends it.
            return MakeWizard()
                .WithModelOfType<IAllDriverActivitiesDataViewer>()
                .AddPageOfType<PageSelectItemSelectedViewModel<IDriverDTO>>()
                .WithPageViewContextOfType<DriverSelectDataGridPageViewContext>()

                .AddPageOfType<PageDateSelectViewModel>()
                .WithDescription(Fleetviewer.SelectStartDateForaSeven)

                .EndsWithPageOfType<PageDataViewerLauncherViewModel>()
                .WithPageViewContextOfType<ActivityViewerViewContext>();
        }
    }
}
