/*
 * Builds the three-page backup reminder wizard: a notice that the data has not been backed up, an
 * introduction to backup and restore, and a yes/no/escape question asking whether to back up now.
 * It is exported through MEF as IBackupReminderPopUpWizard with a new instance per import.
 * PluginBootstrapper also registers it in Unity under the name BackupReminder with an empty
 * InjectionConstructor, which makes Unity call the parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DataExchange;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using MefContrib.Integration.Unity;
using Microsoft.Practices.Unity;

namespace Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Maintenance
{
    /// <summary>
    /// Implements the backup data desktop wizard
    /// </summary>
    [Export(typeof(IBackupReminderPopUpWizard))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class BackupDataDesktopWizardDefinition : WizardDefinitionBase, IBackupReminderPopUpWizard
    {
        public BackupDataDesktopWizardDefinition()
            : base(null)
        {
        }

        #region augmented methods

        protected override IList<Lazy<IPageViewModel>> InitialisePages()
        {
            // Resolved once, before the list is built, so all three pages capture the same
            // IDataBackupModel reference.
            var model = IoC.Get<IDataBackupModel>();

            // The first two pages use a plain IPageViewContext with a description. The last page
            // is a PageYesNoESCViewModel paired with an IYesNoESCPageViewContext, which is the
            // only step that asks the user something.
            var pages = new List<Lazy<IPageViewModel>>
                        {
                            new Lazy<IPageViewModel>(
                                () =>
                                IoC.Get<PageSimpleTextViewModel>(
                                    "model", model, "pageViewContext",
                                    IoC.Get<IPageViewContext>
                                        (
                                            "description",
                                            Fleetviewer.YouHaveNotBackedUpYourData
                                        )
                                )),
                            new Lazy<IPageViewModel>(
                                () =>
                                IoC.Get<PageSimpleTextViewModel>(
                                    "model", model, "pageViewContext",
                                    IoC.Get<IPageViewContext>
                                        (
                                            "description",
                                            Fleetviewer.ThisBackupAndRestoreWizardWillAssistYouInBackingUpAndRestoringYour
                                        )
                                )),
                            new Lazy<IPageViewModel>(
                                () =>
                                IoC.Get<PageYesNoESCViewModel>(
                                    "model", model, "pageViewContext",
                                    IoC.Get<IYesNoESCPageViewContext>
                                        (
                                            "description",
                                            Fleetviewer.DoYouWantToBackUpYourDataNow
                                        )
                                ))
                                  };

            return pages;
        }

        #endregion
    }
}
