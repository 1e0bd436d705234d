/*
 * Builds a six-page backup wizard exported as IBackupDataDesktopFinishedWizardDefinition, with a
 * new instance per import. The introduction, data choice and folder choice pages are given an
 * IChooseBackupDataModel. The confirmation and progress bar pages are given an IDataBackupModel,
 * and the closing page receives only its description context. Both models are resolved once when
 * the list is built, and the pages that use them capture those references.
 */
using Fenmerex.OFV.BL.Contracts.Plugins.App.DataExchange;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Summary;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DAOs;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts.MultiSelectItemPages;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Maintenance
{
    /// <summary>
    /// Unlike BackupDataDesktopWizardDefinition, this class has no Unity registration in
    /// PluginBootstrapper, only its MEF export.
    /// </summary>
    [Export(typeof(IBackupDataDesktopFinishedWizardDefinition))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class BackupDataDesktopFinishedWizardDefinition : WizardDefinitionBase, IBackupDataDesktopFinishedWizardDefinition
    {
        public BackupDataDesktopFinishedWizardDefinition()
            : base(null)
        {
        }

        #region augmented methods

        /// <summary>
        /// The page order is the step order, and no WizardOptions or PreviousOption values are set,
        /// unlike ExpiredDongleWizardDefinitionAD.
        /// </summary>
        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            // Resolved before the list so the confirmation page and the progress bar page capture
            // the same reference.
            var model = IoC.Get<IDataBackupModel>();
            // Shared by the first three pages, so the introduction, data choice and folder choice
            // steps all work on this one reference.
            var chooseBackupDataModel = IoC.Get<IChooseBackupDataModel>();

            // Each entry is a Lazy factory, so view models and their contexts are created only
            // when first read. The folder page's IFileBrowserPageViewContext receives only a
            // description, whereas the export folder page in ExpiredDongleWizardDefinitionAD also
            // passes a fileBrowserTitle.
            var pages = new List<Lazy<IPageViewModel>>
                {
                    new Lazy<IPageViewModel>(() =>
                        IoC.Get<PageSimpleTextViewModel>(
                            "model",
                            chooseBackupDataModel,
                            "pageViewContext", 
                            IoC.Get<IPageViewContext>(
                                "description", 
                                Fleetviewer.ThisWizardWillAssistYouInBackingUpAndRestoringYour))),
                                
                    new Lazy<IPageViewModel>(() =>
                        IoC.Get<PageChooseBackupDataViewModel>(
                            "model",
                            chooseBackupDataModel,
                            "pageViewContext", 
                            IoC.Get<IPageViewContext>(
                                "description",
                                Fleetviewer.ChooseWhichDataYouWishToBackUpAnd))),

                                    
                    // Backup Data Desktop Browse For Folder
                    new Lazy<IPageViewModel>(() =>
                        IoC.Get<PageBrowseForFolderViewModel>(
                            "model",
                            chooseBackupDataModel, 
                            "pageViewContext",
                            IoC.Get<IFileBrowserPageViewContext>(
                                "description", 
                                Fleetviewer.PleaseSelectTheFileLocationForThe))),
		
                    new Lazy<IPageViewModel>(() =>
                        IoC.Get<PageSimpleTextViewModel>(
                            "model", 
                            model,
                            "pageViewContext", 
                            IoC.Get<IPageViewContext>(
                                "description", 
                                Fleetviewer.ClickBackupDataToContinueOrPreviousTo))),

                    new Lazy<IPageViewModel>(() =>
                        IoC.Get<PageDataBackupProgressBarViewModel>(
                            "model", 
                            model,
                            "pageViewContext", 
                            IoC.Get<IPageViewContext>(
                                "description",
                                Fleetviewer.ThisIterationMayTakeSomeTimeTo))),

                    // Backup Data Desktop After Backup Screen
                    new Lazy<IPageViewModel>(() =>
                        IoC.Get<PageFinishedOKViewModel>(
                            "pageViewContext",
                            IoC.Get<IPageViewContext>(
                                "description",
                                Fleetviewer.DataHasBeenBackupUpTo))),
				};

            return pages;
        }

        #endregion
    }
}
