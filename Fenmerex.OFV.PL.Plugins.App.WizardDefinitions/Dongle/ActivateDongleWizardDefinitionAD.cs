/*
 * Defines the dongle activation wizard over an IActivateDongleModel, made of an activation page,
 * an auto-advance page that checks the activation key, and a finished page with success and
 * failure texts. It carries no WizardRoot attribute and implements
 * IActivateDongleWizardDefinitionAD. Its only constructor passes null as the previous definition.
 */
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Dongle
{
    public sealed class ActivateDongleWizardDefinitionAD : WizardDefinitionBase, IActivateDongleWizardDefinitionAD
    {
        public ActivateDongleWizardDefinitionAD()
            : base(null)
        {

        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            return MakeWizard()
                .WithModelOfType<IActivateDongleModel>()
                .AddPageOfType<PageDongleActivationViewModel>()
               .WithContextDetailsOf(Fleetviewer.YourSoftwareAndDongleMustBe,
                                    true,
                                    false,
                                    false,
                                    false) 
               .AddPageOfType<PageAutoAdvanceViewModel>()
               .WithDescription(Fleetviewer.CheckingActivationKey)
               .EndsWithPageOfType<PageFinishedViewModel>()
               .WithFinishedPageViewContext(
                                    Fleetviewer.YourSoftwareHasSuccessfullyBeenActivated, 
                                    string.Empty, 
                                    string.Empty, 
                                    Fleetviewer.AnErrorHasOccurredWhenRunning, 
                                    Fleetviewer.InvalidActivationKeyTheApplicationWill, 
                                    Fleetviewer.PleaseClickTheFinishButtonAnd);
                
        }
    }
}
