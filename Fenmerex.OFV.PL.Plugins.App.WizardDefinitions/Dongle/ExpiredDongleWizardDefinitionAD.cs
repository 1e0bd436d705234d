/*
 * Builds the expired-dongle wizard for the Advanced variant page by page, with explicit IoC
 * lookups instead of the fluent builder. After an expiry notice, an options page leads into one of
 * two branches. The first branch enters a new activation key: key entry, key check, then a result
 * page. The second exports all data: confirmation challenge, folder choice, auto-advance, then a
 * done page. The activation pages share one IActivateDongleModel and the export pages share one
 * IExportAllData. The branch targets and the way back are set on the created pages after the list
 * is assembled.
 */
using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Dongle
{
    /// <summary>
    ///   Implements the expired Dongle wizard for advanced defender
    /// </summary>
    public sealed class ExpiredDongleWizardDefinitionAD : WizardDefinitionBase, IExpiredDongleWizardDefinitionAD
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpiredDongleWizardDefinitionAD"/> class.
        /// </summary>
        public ExpiredDongleWizardDefinitionAD()
            : base(null)
        {
        }

        /// <summary>
        /// Initialises the pages.
        /// </summary>
        /// <returns>A list of pages.</returns>
        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            // Resolved once, outside the Lazy factories, so the options, key entry, key check and
            // result pages all capture this one reference instead of each doing its own lookup.
            var activateDongleModel = IoC.Get<IActivateDongleModel>("model", typeof(IActivateDongleModel));
            // Likewise for the export branch: the confirmation, folder and auto-advance pages all
            // capture this reference, while the final done page takes no model.
            var exportAllDataModel = IoC.Get<IExportAllData>("model", typeof(IExportAllData));

            // Page positions matter because the settings below refer to them by index: 0 expiry
            // notice, 1 options, 2 key entry, 3 key check, 4 activation result, 5 export
            // confirmation, 6 folder choice, 7 export auto-advance, 8 export done. Inserting or
            // reordering entries shifts these numbers, and the WizardOptions and PreviousOption
            // values would then point at the wrong pages. The key entry and key check contexts
            // allow Cancel and Previous but not Next or Finish.
            var pages = new List<Lazy<IPageViewModel>>
            {
                new Lazy<IPageViewModel>(() => IoC.Get<PageDongleExpiredViewModel>()),
                new Lazy<IPageViewModel>(() => IoC.Get<PageDongleExpiredOptionsViewModel>("model", activateDongleModel)),
                new Lazy<IPageViewModel>(() =>
                                             IoC.Get<PageDongleActivationViewModel>(
                                                "model",
                                                activateDongleModel,
                                                "pageViewContext",
                                                IoC.Get<IEmbeddedPageViewContext>(
                                                    "description",
                                                    Fleetviewer.YourSoftwareAndDongleMustBe,
                                                    "canCancel",
                                                    true,
                                                    "canPrevious",
                                                    true,
                                                    "canNext",
                                                    false,
                                                    "canFinish",
                                                    false))),
                new Lazy<IPageViewModel>(() =>
                                        IoC.Get<PageAutoAdvanceViewModel>(
                                            "model",
                                            activateDongleModel,
                                            "pageViewContext",
                                            IoC.Get<IEmbeddedPageViewContext>(
                                                "description",
                                                Fleetviewer.CheckingActivationKey,
                                                "canCancel",
                                                true,
                                                "canPrevious",
                                                true,
                                                "canNext",
                                                false,
                                                "canFinish",
                                                false))),

                new Lazy<IPageViewModel>(() =>
                                        IoC.Get<PageFinishedViewModel>(
                                            "model",
                                            activateDongleModel,
                                            "pageViewContext",
                                            IoC.Get<IFinishedPageViewContext>(
                                                "headerOnSuccess",
                                                Fleetviewer.YourSoftwareHasSuccessfullyBeenActivated,
                                                "messageOnSuccess",
                                                string.Empty,
                                                "instructionOnSuccess",
                                                string.Empty,
                                                "headerOnFail",
                                                Fleetviewer.AnErrorHasOccurredWhenRunning,
                                                "messageOnFail",
                                                Fleetviewer.InvalidActivationKeyTheApplicationWill,
                                                "instructionOnFail",
                                                Fleetviewer.PleaseClickTheFinishButtonAnd))),
                new Lazy<IPageViewModel>(() =>
                                        IoC.Get<PageUserChallengeViewModel>(
                                            "model",
                                            exportAllDataModel,
                                            "pageViewContext",
                                            IoC.Get<IPageViewContext>(
                                                "description",
                                                Fleetviewer.ToConfirmThisRequestToExport))),

                new Lazy<IPageViewModel>(() =>
                                        IoC.Get<PageBrowseForFolderViewModel>(
                                            "model",
                                            exportAllDataModel,
                                            "pageViewContext",
                                            IoC.Get<IFileBrowserPageViewContext>(
                                                "description",
                                                Fleetviewer.PleaseSelectTheFileLocationForThe,
                                                "fileBrowserTitle",
                                                Fleetviewer.PleaseSelectTheFileLocationForThe))),

                new Lazy<IPageViewModel>(() =>
                    IoC.Get<PageAutoAdvanceViewModel>(
                        "model",
                        exportAllDataModel,
                        "pageViewContext",
                        IoC.Get<IPageViewContext>(
                            "description",
                            Fleetviewer.PleaseSelectTheFileLocationForThe))),

                new Lazy<IPageViewModel>(() =>
                    IoC.Get<PageFinishedOKViewModel>(
                        "pageViewContext",
                        IoC.Get<IPageViewContext>(
                                                "description",
                                                Fleetviewer.DataHasBeenExportedToThe))),
            };

            // Reading Value here forces the options page to be created now rather than on first
            // display. Its WizardOptions list names index 2, the key entry page, and index 5, the
            // export confirmation page, which are the first pages of the two branches.
            pages[1].Value.WizardOptions = new List<int>() { 2, 5 };
            // The export confirmation page at index 5 gets PreviousOption 1, pointing back to the
            // options page rather than to index 4. Index 4 is the activation result page, which
            // comes just before it in the list but belongs to the other branch.
            pages[5].Value.PreviousOption = 1;

            // The returned list holds two pages already created by the lines above; the others are
            // still deferred until their Value is first read.
            return pages;


        }

    }

}
