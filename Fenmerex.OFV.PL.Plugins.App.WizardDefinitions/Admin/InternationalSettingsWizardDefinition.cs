/*
 * Defines an administration wizard for international settings that works on an
 * IInternationalSettings model. Its single page, PageInternationalSettingsViewModel, is given a
 * title from the resources plus four flags. A finish page then confirms that the settings were
 * stored.
 */
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Admin
{
    [WizardRoot(
         "InternationalSettings",
         "ThisOptionAllowsYouToChangeTheLanguage",
         WizardFramework.Libraries.PL.Enums.WizardGroup.Administration,
         500)]
    public sealed class InternationalSettingsWizardDefinition : WizardDefinitionBase
    {
        public InternationalSettingsWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        protected override IList<System.Lazy<WizardFramework.Contracts.PL.ViewModels.IPageViewModel>> InitialisePages()
        {
            // The four boolean arguments after the title are positional, so their order has to
            // follow the parameter order of WithContextDetailsOf.
            return MakeWizard()
                .WithModelOfType<IInternationalSettings>()
                .AddPageOfType<PageInternationalSettingsViewModel>()
                .WithContextDetailsOf(Fleetviewer.InternationalSettings,true,true,true,false)
                .EndsWithFinishPageWithDescription(
                "YourSettingsHaveBeenSuccessfullyStored",
                true);
        }
    }
}
