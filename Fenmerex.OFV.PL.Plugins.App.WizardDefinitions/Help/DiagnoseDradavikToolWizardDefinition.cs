using System;
using System.Collections.Generic;
using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using Res = Fenmerex.OFV.Resources.Properties.Fleetviewer;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Help
{
    /// <summary>
    /// Represents the wizard definition for the DiagnoseDradavikTool report.
    /// </summary>
    [WizardRoot("DiagnoseDradavikDownloadTool", "ThisWizardAllowsTheDiagnosisOf", WizardGroup.Help, 500)]
    public sealed class DiagnoseDradavikToolWizardDefinition : WizardDefinitionBase
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="DiagnoseDradavikToolWizardDefinition"/> class.
        /// </summary>
        /// <param name="previousDefinition">The previous definition.</param>
        public DiagnoseDradavikToolWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        /// <summary>
        /// Goes back to the previous page in this wizard definition. 
        /// </summary>
        /// <param name="previousOption">The selected option.</param>
        /// <returns>
        /// Returns a <see cref="T:System.Tuple"/> with either the same definition and a new previous page, or the a new definition and page or null.
        /// </returns>
        public override Tuple<IWizardDefinition, IPageViewModel> Previous(int? previousOption)
        {
            if (CurrentPageIndex == 2)
                CurrentPageIndex -= 1;

            return base.Previous(previousOption);
        }

        /// <summary>
        /// Called to initialise the pages for this wizard.
        /// </summary>
        /// <returns>Returns a <see cref="IList{T}"/> of <see cref="Lazy{T}"/> of <see cref="IPageViewModel"/> objects.</returns>
        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            return MakeWizard()
                .WithModelOfType<BL.Contracts.Plugins.App.Help.IDiagnoseDradavikTool>()
                .AddPageOfType<PageDisplayMessageViewModel>()
                    .WithDescription(Res.PleasePlugInDradavikToolAnd)
                .AddPageOfType<PageAutoAdvanceViewModel>()
                    .WithDescription(Res.ReadingDradavikTool)
                .AddPageOfType<PageSimpleRadioArrayViewModel>()
                    .WithPageViewContextOfType<IOptionPageViewContext<IErrorDescriptionMessage>>("description", Res.ofvYes, Res.ofvNo)
                .EndsWithPageOfType<PageFinishedOKViewModel>()
                    .WithPageViewContextOfType<IPageViewContext<ILastDownloadDescriptionMessage>>("description");
        }
    }
}
