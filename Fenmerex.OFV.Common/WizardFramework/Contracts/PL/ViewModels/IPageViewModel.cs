using System.Collections.Generic;

namespace Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels
{
    /// <summary>
    ///     A wizard page. The shell calls Populate once, shows the page, then Validate and UpdateModel before it moves on.
    /// </summary>
    public interface IPageViewModel : Caliburn.Micro.IScreen, Caliburn.Micro.IChild
    {
        /// <summary>The page index to go to on Next, or null for the following page.</summary>
        int? NextOption { get; }

        /// <summary>The page index to go back to on Previous, or null for the preceding page.</summary>
        int? PreviousOption { get; set; }

        /// <summary>The page indices the page's choices lead to.</summary>
        List<int> WizardOptions { set; }

        bool HasSearchBox { get; }

        string Description { get; }

        bool CanCancel { get; }

        bool CanFinish { get; }

        bool CanNext { get; }

        bool CanPrevious { get; }

        /// <summary>Whether the hosting wizard may still cancel once the page has run.</summary>
        bool CancelState { get; }

        /// <summary>Whether the wizard finished successfully on this page.</summary>
        bool FinishState { get; }

        void InitialisationAction();

        void Populate();

        void UpdateModel();

        bool Validate();

        IEnumerable<KeyValuePair<string, string>> ContextResourceMap { get; }
    }

    public interface IScreen : Caliburn.Micro.IScreen
    {
    }

    /// <summary>
    ///     A page shown in a dialog shell.
    /// </summary>
    public interface IDialog
    {
        object Result { get; set; }

        void Populate();

        void UpdateModel();

        bool Validate();
    }

    public interface IDialogPageViewModel : IDialog, Caliburn.Micro.IScreen
    {
        bool Cancelled { get; }

        string ButtonOKCaption { get; set; }

        string ButtonCancelCaption { get; set; }

        bool CanOK { get; }

        bool CanCancel { get; }

        void OK();

        void Cancel();

        void Init(Caliburn.Micro.ActionExecutionContext context);
    }

    /// <summary>
    ///     A wizard: the definition of its pages and model.
    /// </summary>
    public interface IWizardDefinition
    {
    }

    /// <summary>
    ///     The wizard that lists a menu group's root wizards (resolved with the ctor parameter "wizardGroup").
    /// </summary>
    public interface IMenuWizard : IWizardDefinition
    {
    }

    public interface IRadioArrayItem
    {
        string Text { get; }

        bool Selected { get; set; }

        System.Lazy<IWizardDefinition> Wizards { get; }
    }

    /// <summary>
    ///     A page that opens a file or folder browser.
    /// </summary>
    public interface IHandlesABrowserDialog
    {
    }

    // The pages the wizard builder places itself, resolved through these names.
    public interface IPageWizardsMenuViewModel : IPageViewModel { }
    public interface IPageRadioArrayViewModel : IPageViewModel { }
    public interface IPageSimpleRadioArrayViewModel : IPageViewModel { }
    public interface IPageInitialValueRadioArrayViewModel : IPageViewModel { }
    public interface IPageFinishedViewModel : IPageViewModel { }
    public interface IPageFinishedOKViewModel : IPageViewModel { }
    public interface IPageFinishedLogoutViewModel : IPageViewModel { }
    public interface IPageEmbeddedDialogViewModel : IPageViewModel { }
    public interface IPageDownloadProgressViewModel : IPageViewModel { }
    public interface IPageDialogLauncherViewModel : IPageViewModel { }
    public interface IPageDataViewerLauncherViewModel : IPageViewModel { }
    public interface IPageAutoFindDradavikToolViewModel : IPageViewModel { }
    public interface IPagePrintPreviewViewModel : IPageViewModel { }
    public interface IPageReportNotesViewModel : IPageViewModel { }
}
