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
    /// Represents the wizard definition for the Dongle Nearly Expired wizard.
    /// </summary>
    /// <seealso cref="WizardDefinitionBase" />
    /// <seealso cref="IDongleNearlyExpiredWizardDefinitionAD" />
    public sealed class DongleNearlyExpiredWizardDefinitionAD : WizardDefinitionBase, IDongleNearlyExpiredWizardDefinitionAD
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="DongleNearlyExpiredWizardDefinitionAD"/> class.
        /// </summary>
        public DongleNearlyExpiredWizardDefinitionAD()
            : base(null)
        {
        }

        /// <summary>
        /// Called to initialise the pages for this wizard.
        /// </summary>
        /// <returns>Returns a <see cref="IList{T}"/> of <see cref="Lazy{T}"/> of <see cref="IPageViewModel"/> objects.</returns>
        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            return MakeWizard()
                .WithModelOfType<IActivateDongleModel>()
                .AddPageOfType<PageSimpleTextViewModel>()
                    .WithPageViewContextOfType<IPageViewContext<IDaysToExpirationMessage>>(string.Empty)
                .AddPageOfType<PageDongleActivationViewModel>()
                    .WithContextDetailsOf(Fleetviewer.YourSoftwareAndDongleMustBe, true, true)
                .AddPageOfType<PageAutoAdvanceViewModel>()
                    .WithDescription(Fleetviewer.CheckingActivationKey)
                .EndsWithPageOfType<PageFinishedViewModel>()
                    .WithFinishedPageViewContext
                    (
                        Fleetviewer.YourSoftwareHasSuccessfullyBeenActivated, 
                        string.Empty, 
                        string.Empty,
                        Fleetviewer.AnErrorHasOccurredWhenRunning, 
                        Fleetviewer.ActivationWasUnsuccessfulYouWillNeed, 
                        Fleetviewer.PleaseClickTheFinishButtonAnd
                    );
        }
    }
}
