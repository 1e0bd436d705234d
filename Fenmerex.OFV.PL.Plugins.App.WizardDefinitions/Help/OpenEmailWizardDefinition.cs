/*
 * Defines a Help wizard over an IOpenEmailClient model, with an auto-advance page followed by a
 * finish page that tells the user to click Finish.
 */
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Help;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Help
{
    [WizardRoot(
        "ContactFenmerexElectronicsViaEmail",
        "SendaSupportRequestOrEnquiry",
        WizardFramework.Libraries.PL.Enums.WizardGroup.Help,
        400)]
    public sealed class OpenEmailWizardDefinition : WizardDefinitionBase
    {
        public OpenEmailWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }


        protected override IList<System.Lazy<WizardFramework.Contracts.PL.ViewModels.IPageViewModel>> InitialisePages()
        {
            return MakeWizard()
                .WithModelOfType<IOpenEmailClient>()
                .AddPageOfType<PageAutoAdvanceViewModel>()
                .WithDescription(string.Empty)
                .EndsWithFinishPageWithDescription(
                    Fleetviewer.ClickFinishToEndTheWizard,
                    true);
        }
    }
}
