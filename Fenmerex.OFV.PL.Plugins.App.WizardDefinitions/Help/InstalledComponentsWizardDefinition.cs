/*
 * Defines a Help wizard over an IInstalledComponents model, made of one embedded dialog page that
 * hosts ToolsAndSettingsDialogPageViewModel with an IToolsAndSettingsViewContext. No finish page
 * is added; the chain ends with the embedded dialog page itself. The first two WizardRoot
 * arguments use the same key.
 */
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Help;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Help
{
    [WizardRoot(
        "ViewTheInstalledComponentsOfThis",
        "ViewTheInstalledComponentsOfThis",
        WizardFramework.Libraries.PL.Enums.WizardGroup.Help,
        100)]
    public sealed class InstalledComponentsWizardDefinition : WizardDefinitionBase
    {
        public InstalledComponentsWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        protected override IList<System.Lazy<WizardFramework.Contracts.PL.ViewModels.IPageViewModel>> InitialisePages()
        {
            return MakeWizard()
                .WithModelOfType<IInstalledComponents>()
                .EndWithEmbeddedDialogPageWithDialogOfType<ToolsAndSettingsDialogPageViewModel>()
                .WithDialogViewContextOfType<IToolsAndSettingsViewContext>();
        }
    }
}
