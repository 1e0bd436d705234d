/*
 * Builds the Advanced-group wizard exported as IOverCookedDongleWizardDefinitionAD, with a new
 * instance per import and a matching Unity registration in PluginBootstrapper. It has four pages:
 * a PageDongleOvercookedViewModel notice, an activation key entry page, an auto-advance page that
 * checks the key, and a finish page with success and failure texts. The chain names
 * IActivateDongleModel as its model type.
 */
using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using System.ComponentModel.Composition;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Dongle
{
    /// <summary>
    ///   Implements the expired Dongle wizard
    /// </summary>
    [Export(typeof(IOverCookedDongleWizardDefinitionAD))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [WizardRoot("OvercookedDongle", "thisOptionLetsYouChange", WizardGroup.Advanced, int.MaxValue)]
    public sealed class OvercookedDongleWizardDefinitionAD : WizardDefinitionBase, IOverCookedDongleWizardDefinitionAD
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OvercookedDongleWizardDefinitionAD"/> class.
        /// </summary>
        public OvercookedDongleWizardDefinitionAD()
            : base(null)
        {
        }

        /// <summary>
        /// Initialises the pages.
        /// </summary>
        /// <returns>A list of pages.</returns>
        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            // The opening PageDongleOvercookedViewModel is added with no view context call, unlike
            // the first pages of DongleWizardDefinition and DongleNearlyExpiredWizardDefinition.
            // From the activation page onward, the chain matches
            // DongleNearlyExpiredWizardDefinition exactly, including the true, true, false, false
            // navigation flags and all six finish texts.
            return MakeWizard()
            .WithModelOfType<IActivateDongleModel>()
            .AddPageOfType<PageDongleOvercookedViewModel>()
            .AddPageOfType<PageDongleActivationViewModel>()
            .WithContextDetailsOf(Fleetviewer.YourSoftwareAndDongleMustBe, true, true, false, false)
            .AddPageOfType<PageAutoAdvanceViewModel>()
            .WithDescription(Fleetviewer.CheckingActivationKey)
            .EndsWithPageOfType<PageFinishedViewModel>()
            .WithFinishedPageViewContext(
                Fleetviewer.YourSoftwareHasSuccessfullyBeenActivated
                , string.Empty
                , string.Empty
                , Fleetviewer.AnErrorHasOccurredWhenRunning
                , Fleetviewer.ActivationWasUnsuccessfulYouWillNeed
                , Fleetviewer.PleaseClickTheFinishButtonAnd);
        }
    }
}
