/*
 * Wires the wizard user interface into a Unity container in one pass. RegisterTypes hands the
 * container to the IoC wrapper, stores the given event aggregator and window manager as shared
 * instances, and maps view-context, page and browser contracts to their classes. It ends with
 * named shell registrations, each tying a shell view model to one wizard definition. Mappings
 * registered without a lifetime manager give a new object on every resolve.
 */
using Caliburn.Micro;
using IoC = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;
using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages.PL;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.PL.Contracts.Libraries.App.StandardDialogs;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.Utils;
using Fenmerex.OFV.PL.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Microsoft.Practices.Unity;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels
{
    /// <summary>
    ///     Joins the wizard framework to the container: the helpers, the view contexts and pages the definitions
    ///     name by their contracts, the group menus and the wizards opened by name (backup reminder, dongle states).
    /// </summary>
    public static class ViewModelsRegistration
    {
        public static void RegisterTypes(IUnityContainer container, IEventAggregator eventAggregator, IWindowManager windowManager)
        {
            // The IoC wrapper gets the container before any mapping is added.
            IoC.Initialise(container);
            // RegisterInstance keeps these two objects, so every resolve of either contract
            // returns the same object.
            container.RegisterInstance(eventAggregator);
            container.RegisterInstance(windowManager);

            container.RegisterType<IPageViewContext, PageViewContext>();
            // Open generic mapping: IPageViewContext<X> resolves to PageViewContext<X> for any X.
            container.RegisterType(typeof(IPageViewContext<>), typeof(PageViewContext<>));
            container.RegisterType(typeof(IOptionPageViewContext<>), typeof(OptionPageViewContext<>));
            container.RegisterType<IEmbeddedPageViewContext, EmbeddedPageViewContext>();
            container.RegisterType<ILicenceInfoViewContext, LicenceInfoViewContext>();
            container.RegisterType<IToolsAndSettingsViewContext, ToolsAndSettingsViewContext>();
            container.RegisterType<IRestoreServerDatabaseViewContext, RestoreServerDatabaseViewContext>();
            container.RegisterType<IFileBrowserPageViewContext, FileBrowserPageViewContext>();
            // This contract maps to the non-generic OptionPageViewContext, apart from the generic
            // mapping two lines above.
            container.RegisterType<IInitialValueOptionPageViewContext, OptionPageViewContext>();
            container.RegisterType<IFinishedPageViewContext, FinishedPageViewContext>();
            container.RegisterType<IProgressPageViewContext, ProgressPageViewContext>();
            container.RegisterType<IDataEntryPageViewContext, DataEntryPageViewContext>();

            container.RegisterType<IPageWizardsMenuViewModel, PageWizardsMenuViewModel>();
            container.RegisterType<IPageRadioArrayViewModel, PageRadioArrayViewModel>();
            container.RegisterType<IPageInitialValueRadioArrayViewModel, PageInitialValueRadioArrayViewModel>();
            container.RegisterType<IPageFinishedViewModel, PageFinishedViewModel>();
            container.RegisterType<IPageFinishedOKViewModel, PageFinishedOKViewModel>();
            container.RegisterType<IPageFinishedLogoutViewModel, PageFinishedLogoutViewModel>();
            container.RegisterType<IPageEmbeddedDialogViewModel, PageEmbeddedDialogViewModel>();
            container.RegisterType<IPageDownloadProgressViewModel, PageDownloadProgressViewModel>();
            container.RegisterType<IPageReportNotesViewModel, PageReportNotesViewModel>();
            container.RegisterType<IPagePrintPreviewViewModel, PagePrintPreviewViewModel>();

            container.RegisterType<IFileBrowser, FileBrowser>();
            container.RegisterType<IOpenFileBrowser, OpenFileBrowser>();
            container.RegisterType<IFolderBrowser, FolderBrowser>();
            container.RegisterType<IUserNeedsToConfirmWizardStartMessage, UserNeedsToConfirmWizardStartMessage>();

            // IWizardDefinition and IMenuWizard are separate mappings to the same class, so
            // resolving each gives its own MenuWizardDefinition. An unnamed WizardShellViewModel
            // therefore gets a menu wizard definition through its constructor.
            container.RegisterType<IWizardDefinition, MenuWizardDefinition>();
            container.RegisterType<IMenuWizard, MenuWizardDefinition>();
            // Resolving WizardShellViewModel by the name "BackupReminder" injects the
            // IBackupReminderPopUpWizard registered under that same name.
            container.RegisterType<WizardShellViewModel>("BackupReminder",
                new InjectionConstructor(new ResolvedParameter<IBackupReminderPopUpWizard>("BackupReminder")));
            // The name is the key for opening that wizard; for example, resolving
            // DialogWizardShellViewModel as "DongleExpired" builds a shell around the
            // IExpiredDongleWizardDefinition mapping.
            RegisterDongleWizard<IDongleWizardDefinition>(container, "NoDongle");
            RegisterDongleWizard<IActivateDongleWizardDefinition>(container, "ActivateDongle");
            RegisterDongleWizard<IExpiredDongleWizardDefinition>(container, "DongleExpired");
            RegisterDongleWizard<IOverCookedDongleWizardDefinition>(container, "DongleOvercooked");
            RegisterDongleWizard<IDongleNearlyExpiredWizardDefinition>(container, "DongleNearlyExpired");
        }

        private static void RegisterDongleWizard<TWizard>(IUnityContainer container, string name)
        {
            // ResolvedParameter without a name takes the default, unnamed mapping of TWizard,
            // which must exist when the named shell is resolved.
            container.RegisterType<DialogWizardShellViewModel>(name, new InjectionConstructor(new ResolvedParameter<TWizard>()));
        }
    }
}
