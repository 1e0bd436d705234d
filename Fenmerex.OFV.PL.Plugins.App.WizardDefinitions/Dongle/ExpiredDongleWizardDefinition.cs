/*
 * Builds the page sequence for the expired-dongle wizard as nine lazily created page view models.
 * An intro page and an options page lead into one of two branches: reactivating the dongle
 * (indices 2 to 4) or exporting all data (indices 5 to 8). Each branch's pages share one model
 * instance, resolved once before the list is built. After the list is built, the options page is
 * told which indices start each branch, and the first export page is sent back to the options page
 * on Previous.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Microsoft.Practices.Unity;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Plugins.PL;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Dongle
{
	/// <summary>
	/// A wizard dedicated for the expired dongle subscriptions.
	/// The wizard is used to let the user either revalidate the existing connected dongle
	/// or to contact us to request the export of the data subscription on the dongle for
	/// new dongle behalf.
	/// </summary>
	[Export(typeof(IExpiredDongleWizardDefinition))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public sealed class ExpiredDongleWizardDefinition : WizardDefinitionBase, IExpiredDongleWizardDefinition
	{
		/// <summary>
		/// Ctor with no base wizard
		/// </summary>
		public ExpiredDongleWizardDefinition()
            : base(null)
		{
		}

		/// <summary>
		/// The unique logic for the expired dongle wizard
		/// </summary>
		/// <returns>Collection of the exact pages to run in the wizard</returns>
        protected override IList<Lazy<IPageViewModel>> InitialisePages()
		{
            // Both models are resolved once, outside the lambdas, so every page in a branch gets
            // the same instance and sees state set by earlier pages. The options page also takes
            // activateDongleModel.
            IActivateDongleModel activateDongleModel = IoC.Get<IActivateDongleModel>("model", typeof(IActivateDongleModel));
            IExportAllData exportAllDataModel = IoC.Get<IExportAllData>("model", typeof(IExportAllData));

            // Each Lazy delays building its page until Value is first read. The list order fixes
            // the indices used for branching below, so inserting or reordering pages means
            // updating those numbers.
            List<Lazy<IPageViewModel>> pages = new List<Lazy<IPageViewModel>>
			{
				new Lazy<IPageViewModel>(IoC.Get<PageDongleExpiredViewModel>),
				new Lazy<IPageViewModel>(() => IoC.Get<PageDongleExpiredOptionsViewModel>(
					"model", activateDongleModel)),
				new Lazy<IPageViewModel>(() => IoC.Get<PageDongleActivationViewModel>(
					"model", activateDongleModel,
					"pageViewContext", IoC.Get<IEmbeddedPageViewContext>(
						"description", Fleetviewer.YourSoftwareAndDongleMustBe,
						"canCancel", true,
						"canPrevious", true,
						"canNext", false,
						"canFinish", false))),
				new Lazy<IPageViewModel>(() => IoC.Get<PageAutoAdvanceViewModel>(
					"model", activateDongleModel,
					"pageViewContext", IoC.Get<IEmbeddedPageViewContext>(
						"description", Fleetviewer.CheckingActivationKey,
						"canCancel", true,
						"canPrevious", true,
						"canNext", false,
						"canFinish", false))),
				new Lazy<IPageViewModel>(() => IoC.Get<PageFinishedViewModel>(
					"model", activateDongleModel,
					"pageViewContext", IoC.Get<IFinishedPageViewContext>(
						"headerOnSuccess", Fleetviewer.YourSoftwareHasSuccessfullyBeenActivated,
						"messageOnSuccess", string.Empty,
						"instructionOnSuccess", string.Empty,
						"headerOnFail", Fleetviewer.AnErrorHasOccurredWhenRunning,
						"messageOnFail", Fleetviewer.InvalidActivationKeyTheApplicationWill,
                        "instructionOnFail", Fleetviewer.PleaseClickTheFinishButtonAnd))),
				new Lazy<IPageViewModel>(() => IoC.Get<PageUserChallengeViewModel>(
					"model", exportAllDataModel,
					"pageViewContext", IoC.Get<IPageViewContext>(
                        "description", Fleetviewer.ToConfirmThisRequestToExport))),
				new Lazy<IPageViewModel>(() => IoC.Get<PageBrowseForFolderViewModel>(
					"model", exportAllDataModel,
					"pageViewContext", IoC.Get<IFileBrowserPageViewContext>(
						"description", Fleetviewer.PleaseSelectTheFileLocationForThe,
						"fileBrowserTitle", Fleetviewer.PleaseSelectTheFileLocationForThe))),
				new Lazy<IPageViewModel>(() => IoC.Get<PageAutoAdvanceViewModel>(
					"model", exportAllDataModel,
					"pageViewContext", IoC.Get<IPageViewContext>(
                        "description", Fleetviewer.PleaseSelectTheFileLocationForThe))),
				new Lazy<IPageViewModel>(() => IoC.Get<PageFinishedOKViewModel>(
                    "pageViewContext", IoC.Get<IPageViewContext>(
                        "description", Fleetviewer.DataHasBeenExportedToThe)))
			};

            // Reading Value here builds the options page right away. Its two choices are index 2,
            // the first activation page, and index 5, the first export page (the user challenge).
            pages[1].Value.WizardOptions = new List<int> { 2, 5 };
            // Without this, Previous from the export branch's first page would go to index 4, the
            // activation branch's finished page. It goes back to the options page instead.
            pages[5].Value.PreviousOption = 1;

            return pages;
        }
	}
}
