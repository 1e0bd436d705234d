/*
 * Defines the licence-information wizard in the Admin group. It binds an IDongleModel and consists
 * only of an embedded dialog page that hosts LicenceInfoDialogPageViewModel. Unlike the add-user
 * wizard, it carries no AdminOnly attribute.
 */
namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Admin
{
    using System.Collections.Generic;
    using Fenmerex.OFV.Resources.Properties;
    using BL.Contracts.Plugins.App.Dongle;
    using Contracts.Libraries.App.ViewContexts;
    using Libraries.App.ViewModels.Dialogs;
    using Libraries.App.ViewModels.Pages;
    using WizardFramework.Contracts.PL.ViewModels;
    using WizardFramework.Libraries.PL.Enums;
    using WizardFramework.Plugins.PL;
    using WizardFramework.Plugins.PL.Attributes;

    [WizardRoot("LicenceInformationAndCountdown", "ThisOptionAllowsYouToView", WizardGroup.Admin, 600)]
    public sealed class LicenceInfoWizardDefinition : WizardDefinitionBase
    {
        public LicenceInfoWizardDefinition(WizardDefinitionBase previousDefinition) : base(previousDefinition)
        {
        }

        protected override IList<System.Lazy<IPageViewModel>> InitialisePages()
        {
            // The dialog page is the final page, so the dialog is the whole wizard. The
            // ILicenceInfoViewContext type passed to WithDialogViewContextOfType chooses the view
            // context that the embedded dialog is shown with.
            return MakeWizard()
                .WithModelOfType<IDongleModel>()
                
                .EndWithEmbeddedDialogPageWithDialogOfType<LicenceInfoDialogPageViewModel>()
                .WithDialogViewContextOfType<ILicenceInfoViewContext>();
        }
    }
}
