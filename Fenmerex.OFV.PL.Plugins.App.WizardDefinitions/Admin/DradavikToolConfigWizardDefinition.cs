/*
 * Builds an admin-group wizard root that offers a choice between two sub-wizards instead of one
 * fixed page list. The constructor sets the text shown with that choice. GetOptions passes
 * BuildOptions two builder chains, and each chain is bound to its own model type and title. Both
 * chains open with the same plug-in message page and an auto-advancing read page, and both close
 * with an auto-advancing update page and a finish page. Between these, the first chain collects
 * download options, an activity download type and a date range, while the second collects only a
 * region from a drop-down list.
 */
using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.MultiSelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Fenmerex.OFV.WizardFramework.Plugins.PL.Attributes;
using Res = Fenmerex.OFV.Resources.Properties.Fleetviewer;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Admin
{
    /// <summary>
    /// Represents the wizard definition for the DradavikToolConfig report.
    /// </summary>
    [WizardRoot("ConfigureDradavikDownloadTool", "ThisWizardAllowsTheConfigurationOf", WizardGroup.Admin, 900)]
    public sealed class DradavikToolConfigWizardDefinition : OptionWizardDefinition
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="DradavikToolConfigWizardDefinition"/> class.
        /// </summary>
        /// <param name="previousDefinition">The previous definition.</param>
        public DradavikToolConfigWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
            // This runs after the base constructor has received the previous definition. It
            // supplies the description that goes with the two options returned by GetOptions.
            OptionsDescription = Res.ConfigureToolOrSetRegion;
        }

        /// <summary>
        /// Gets the options for this wizard.
        /// </summary>
        /// <returns>Returns a <see cref="IList{T}"/> of <see cref="Tuple{T1,T2}"/> objects where T1 is the option and T2 is a <see cref="Lazy{T}"/> of <see cref="IWizardDefinition"/> object.</returns>
        protected override IList<Tuple<string, Lazy<IWizardDefinition>>> GetOptions()
        {
            // The two chains share their first two pages and their last two, so a change to the
            // plug-in, read or update steps must be made in both to keep them alike. The configure
            // chain has six Add calls before its finish page, and the region chain has four. Their
            // finish pages differ in one flag: suspectOnMoreInformation is false for the configure
            // chain and true for the region chain.
            return BuildOptions(
                MakeWizard().WithModelOfType<IConfigureDradavikTool>().WithTitle(Res.ConfigureTool)
                    .AddPageWithDescription<PageDisplayMessageViewModel>(Res.PleasePlugInDradavikToolAnd)
                    .AddPageWithDescription<PageAutoAdvanceViewModel>(Res.ReadingDradavikTool)
                    .AddPageWithViewContextOfType<PageMultiSelectItemViewModel<ISpecialDownloadOption>, DradavikToolDownloadMultiSelectViewContext>()
                    .AddPageWithViewContextOfType<PageSimpleRadioArrayViewModel, DradavikToolActivityDownloadTypeViewContext>()
                    .AddPageWithViewContextOfType<PageDateRangeViewModel, DradavikToolDateRangeViewContext>()
                    .AddPageWithDescription<PageAutoAdvanceViewModel>(Res.UpdatingDradavikTool)
                    .EndsWithFinishPageWithDescription(Res.DradavikToolSuccessfullyUpdated, suspectOnMoreInformation: false),
                MakeWizard().WithModelOfType<ISetDradavikToolRegion>().WithTitle(Res.SetRegion)
                    .AddPageWithDescription<PageDisplayMessageViewModel>(Res.PleasePlugInDradavikToolAnd)
                    .AddPageWithDescription<PageAutoAdvanceViewModel>(Res.ReadingDradavikTool)
                    .AddPageWithViewContextOfType<PageDropDownViewModel, SetRegionDropDownListViewContext>()
                    .AddPageWithDescription<PageAutoAdvanceViewModel>(Res.UpdatingDradavikTool)
                    .EndsWithFinishPageWithDescription(Res.DradavikToolSuccessfullyUpdated, suspectOnMoreInformation: true)
            );
        }
    }
}
