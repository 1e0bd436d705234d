/*
 * Defines a two-page wizard over an IDongleModel. PageDongleProblemViewModel shows the
 * detection-failed text, and PageDongleFoundViewModel confirms that a valid dongle was found. Like
 * the activation wizard, it has no WizardRoot attribute and starts with a null previous
 * definition.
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
    public sealed class DongleWizardDefinitionAD : WizardDefinitionBase, IDongleWizardDefinitionAD
    {
        public DongleWizardDefinitionAD()
            : base(null)
        {

        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            return MakeWizard()
                .WithModelOfType<IDongleModel>()
                .AddPageOfType<PageDongleProblemViewModel>()
                .WithDescription(Fleetviewer.DongleDetectionFailedPleaseInsertDongleInto)
                .EndsWithPageOfType<PageDongleFoundViewModel>()
                .WithDescription(Fleetviewer.AValidDongleHasBeenFound);
        }
    }
}
