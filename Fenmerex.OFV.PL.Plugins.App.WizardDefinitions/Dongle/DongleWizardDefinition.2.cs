/*
 * Defines the wizard for a dongle that was not detected, exposed through IDongleWizardDefinition.
 * It passes null as its previous definition, so it has no predecessor. Over an IDongleModel, it
 * shows a problem page asking for the dongle and then a final page confirming that a valid dongle
 * was found.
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

    public sealed class DongleWizardDefinition : WizardDefinitionBase, IDongleWizardDefinition
    {
        public DongleWizardDefinition() : base(null)
        {
        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // The found page comes last, so the problem page is always shown before it.
            return MakeWizard()
                .WithModelOfType<IDongleModel>()
                .AddPageOfType<PageDongleProblemViewModel>()
                .WithDescription(Fleetviewer.DongleDetectionFailedPleaseInsertDongleInto)
                    .EndsWithPageOfType<PageDongleFoundViewModel>()
                    .WithDescription(Fleetviewer.AValidDongleHasBeenFound);
        }
    }
}
