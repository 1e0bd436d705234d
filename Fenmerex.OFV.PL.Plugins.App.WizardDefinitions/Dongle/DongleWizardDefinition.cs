/*
 * Builds the standard dongle activation wizard. It has four pages: an introduction asking for an
 * activation key, a key entry page, an auto-advance page that checks the key, and a finish page
 * with success and failure texts. It is exported through MEF as IDongleWizardDefinition with a new
 * instance per import, and is also registered against that interface in PluginBootstrapper's Unity
 * container.
 */
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Dongle
{
    /// <summary>
    /// Implements the Dongle wizard
    /// </summary>
    [Export(typeof(IDongleWizardDefinition))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class DongleWizardDefinition : WizardDefinitionBase, IDongleWizardDefinition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DongleWizardDefinition"/> class.
        /// </summary>
        public DongleWizardDefinition()
            : base(null)
        {
        }

        /// <summary>
        /// Initialises the pages.
        /// </summary>
        /// <returns>A list of pages.</returns>
        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            // Compared with DongleNearlyExpiredWizardDefinition, two things differ. The first
            // page's context is a plain IPageViewContext given its description text directly,
            // rather than one typed over a days-to-expiration message. The failure message also
            // differs. The key entry page, its true, true, false, false navigation flags (cancel,
            // previous, next and finish, as named in ExpiredDongleWizardDefinitionAD), the check
            // page and the success texts are the same.
            return MakeWizard()
            .WithModelOfType<IActivateDongleModel>()
            .AddPageOfType<PageSimpleTextViewModel>()
            .WithPageViewContextOfType<IPageViewContext>(Fleetviewer.YouNeedAnActivationKeyPressOKToContinueTc)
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
                    , Fleetviewer.YourSoftwareWasNotActivatedYouWill
                    , Fleetviewer.PleaseClickTheFinishButtonAnd);
        }
    }
}
