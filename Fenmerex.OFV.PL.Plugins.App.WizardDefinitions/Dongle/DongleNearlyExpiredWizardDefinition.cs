/*
 * Builds the wizard for a dongle close to expiry. It has four pages: an information page whose
 * view context is typed over IDaysToExpirationMessage, an activation key entry page, an
 * auto-advance page that checks the key, and a finish page with success and failure texts. The
 * class carries no MEF export and is made available through its unnamed Unity registration in
 * PluginBootstrapper. The chain names IActivateDongleModel as its model type.
 */
using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Dongle
{
    /// <summary>
    ///   Implements the nearly expired Dongle wizard
    /// </summary>
    public sealed class DongleNearlyExpiredWizardDefinition : WizardDefinitionBase, IDongleNearlyExpiredWizardDefinition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DongleNearlyExpiredWizardDefinition"/> class.
        /// </summary>
        public DongleNearlyExpiredWizardDefinition()
            : base(null)
        {
        }

        /// <summary>
        /// Initialises the pages.
        /// </summary>
        /// <returns>A list of pages.</returns>
        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            // The flags true, true, false, false match the canCancel, canPrevious, canNext and
            // canFinish values that ExpiredDongleWizardDefinitionAD passes explicitly for the same
            // page and description. The six finish texts line up with that file's named arguments:
            // header, message and instruction on success (message and instruction empty here),
            // then the same three on failure.
            return MakeWizard()
            .WithModelOfType<IActivateDongleModel>()
            .AddPageOfType<PageSimpleTextViewModel>()
            .WithPageViewContextOfType<IPageViewContext<IDaysToExpirationMessage>>()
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
