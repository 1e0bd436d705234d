/*
 * Defines the dongle-activation wizard, exposed through IOverCookedDongleWizardDefinition, with
 * null as its previous definition. Over an IActivateDongleModel it runs three pages in order: an
 * activation page that carries error-code context details, an auto-advancing page described as
 * checking the activation key, and a finished page.
 */
namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Dongle
{
    using System.Collections.Generic;
    using Fenmerex.OFV.Resources.Properties;
    using BL.Contracts.Plugins.App.Dongle;
    using Contracts.Plugins.App.WizardDefinitions;
    using Libraries.App.ViewModels.Pages;
    using WizardFramework.Contracts.PL.ViewModels;
    using WizardFramework.Plugins.PL;

    public sealed class OvercookedDongleWizardDefinition : WizardDefinitionBase, IOverCookedDongleWizardDefinition
    {
        public OvercookedDongleWizardDefinition() : base(null)
        {
        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // WithFinishedPageViewContext takes six texts by position, two of them string.Empty.
            // Reordering these arguments changes which message each slot of the finished page
            // receives. The four boolean flags on WithContextDetailsOf are also positional.
            return MakeWizard()
                .WithModelOfType<IActivateDongleModel>()

                .AddPageOfType<PageDongleActivationViewModel>()
                .WithContextDetailsOf(Fleetviewer.DongleErrorCodePleaseContactThe, true, false, false, false)

                    .AddPageOfType<PageAutoAdvanceViewModel>()
                    .WithDescription(Fleetviewer.CheckingActivationKey)
                
                .EndsWithPageOfType<PageFinishedViewModel>()
                .WithFinishedPageViewContext(Fleetviewer.YourSoftwareHasSuccessfullyBeenActivated, string.Empty, string.Empty,
                                             Fleetviewer.AnErrorHasOccurredWhenRunning,
                                             Fleetviewer.InvalidActivationKeyTheApplicationWill,
                                             Fleetviewer.PleaseClickTheFinishButtonAnd);
        }
    }
}
