/*
 * Code-behind of the wizard pages' views. Each partial class's constructor loads its own markup
 * through InitializeComponent. The print preview page also follows its view model's report control
 * through the dialogs' ReportHosting. The empty classes at the end declare no constructor, so each
 * runs its base view's constructor and shows the base's layout under a name of its own. Caliburn
 * finds a view by its view model's name, so these names are what let those view models be shown.
 */
namespace Fenmerex.OFV.PL.Libraries.App.Views.Pages
{
    public partial class PageAnExceptionHasOccurredView
    {
        public PageAnExceptionHasOccurredView()
        {
            InitializeComponent();
        }
    }

    public partial class PageAutoAdvanceView
    {
        public PageAutoAdvanceView()
        {
            InitializeComponent();
        }
    }

    public partial class PageAutoFindDradavikToolView
    {
        public PageAutoFindDradavikToolView()
        {
            InitializeComponent();
        }
    }

    public partial class PageBrowseForFileView
    {
        public PageBrowseForFileView()
        {
            InitializeComponent();
        }
    }

    public partial class PageBrowseForFolderExtView
    {
        public PageBrowseForFolderExtView()
        {
            InitializeComponent();
        }
    }

    public partial class PageBrowseForFolderView
    {
        public PageBrowseForFolderView()
        {
            InitializeComponent();
        }
    }

    public partial class PageDataEntryView
    {
        public PageDataEntryView()
        {
            InitializeComponent();
        }
    }

    public partial class PageDatabaseSelectView
    {
        public PageDatabaseSelectView()
        {
            InitializeComponent();
        }
    }

    public partial class PageDateRangeView
    {
        public PageDateRangeView()
        {
            InitializeComponent();
        }
    }

    public partial class PageDateSelectView
    {
        public PageDateSelectView()
        {
            InitializeComponent();
        }
    }

    public partial class PageDongleActivationView
    {
        public PageDongleActivationView()
        {
            InitializeComponent();
        }
    }

    public partial class PageDongleExpiredOptionsView
    {
        public PageDongleExpiredOptionsView()
        {
            InitializeComponent();
        }
    }

    public partial class PageDownloadProgressView
    {
        public PageDownloadProgressView()
        {
            InitializeComponent();
        }
    }

    public partial class PageDropDownView
    {
        public PageDropDownView()
        {
            InitializeComponent();
        }
    }

    public partial class PageEmbeddedDialogView
    {
        public PageEmbeddedDialogView()
        {
            InitializeComponent();
        }
    }

    public partial class PageFailedFilesView
    {
        public PageFailedFilesView()
        {
            InitializeComponent();
        }
    }

    public partial class PageFinishedView
    {
        public PageFinishedView()
        {
            InitializeComponent();
        }
    }

    public partial class PageInitialValueRadioArrayView
    {
        public PageInitialValueRadioArrayView()
        {
            InitializeComponent();
        }
    }

    public partial class PageInstallerFeedbackView
    {
        public PageInstallerFeedbackView()
        {
            InitializeComponent();
        }
    }

    public partial class PageInternationalSettingsView
    {
        public PageInternationalSettingsView()
        {
            InitializeComponent();
        }
    }

    public partial class PageMultiSelectItemView
    {
        public PageMultiSelectItemView()
        {
            InitializeComponent();
        }
    }

    public partial class PageRadioArrayView
    {
        public PageRadioArrayView()
        {
            InitializeComponent();
        }
    }

    public partial class PageReportNotesView
    {
        public PageReportNotesView()
        {
            InitializeComponent();
        }
    }

    public partial class PageSelectItemView
    {
        public PageSelectItemView()
        {
            InitializeComponent();
        }
    }

    public partial class PageSimpleRadioArrayView
    {
        public PageSimpleRadioArrayView()
        {
            InitializeComponent();
        }
    }

    public partial class PageSimpleTextView
    {
        public PageSimpleTextView()
        {
            InitializeComponent();
        }
    }

    public partial class PageView
    {
        /// <summary>
        /// The classes below that derive from PageView have no markup of their own; their implicit
        /// constructors call this one and load PageView's layout.
        /// </summary>
        public PageView()
        {
            InitializeComponent();
        }
    }

    public partial class PageWizardsMenuView
    {
        public PageWizardsMenuView()
        {
            InitializeComponent();
        }
    }

    public partial class PagePrintPreviewView
    {
        public PagePrintPreviewView()
        {
            InitializeComponent();
            // Same wiring as the large print preview dialog: the host named Report shows the page
            // view model's ReportPreview and follows its replacements.
            DataContextChanged += (s, e) => Dialogs.ReportHosting.Follow(Report, e.NewValue as ViewModels.Pages.PagePrintPreviewViewModel, vm => vm.ReportPreview);
        }
    }

    // The pages whose view models add no member to bind: the view of the page they extend.
    public class PageChooseBackupDataView : PageView
    {
    }

    /// <summary>
    /// Each class from here on adds no member, so anything bound on it must already exist in the
    /// base view's markup.
    /// </summary>
    public class PageDataViewerLauncherView : PageView
    {
    }

    public class PageDialogLauncherView : PageView
    {
    }

    public class PageDisplayMessageView : PageView
    {
    }

    public class PageDisplayStartupMessageView : PageView
    {
    }

    public class PageDongleActivationConfirmationView : PageView
    {
    }

    public class PageDongleExpiredView : PageView
    {
    }

    public class PageDongleFoundView : PageView
    {
    }

    public class PageDongleProblemView : PageView
    {
    }

    public class PageFinishedOKView : PageView
    {
    }

    /// <summary>
    /// Two steps down from PageView: it takes PageFinishedOKView's layout, which is PageView's own.
    /// </summary>
    public class PageFinishedLogoutView : PageFinishedOKView
    {
    }

    /// <summary>
    /// This view and the next reuse the auto-advance page's layout.
    /// </summary>
    public class PageConfirmDeleteUserView : PageAutoAdvanceView
    {
    }

    public class PageDataBackupProgressBarView : PageAutoAdvanceView
    {
    }

    /// <summary>
    /// Both file-browsing variants share one browse-for-file layout.
    /// </summary>
    public class PageBrowseForCsvView : PageBrowseForFileView
    {
    }

    public class PageBrowseForOpenFileView : PageBrowseForFileView
    {
    }

    /// <summary>
    /// Inherits the password page's code-behind too, so it also exposes both boxes through
    /// IHasPassword and publishes PasswordChangedMessage on a change.
    /// </summary>
    public class PageChangeAdminPasswordExtView : PageChangeAdminPasswordView
    {
    }

    /// <summary>
    /// Both database-select variants share one layout.
    /// </summary>
    public class PageDatabaseSelectExtView : PageDatabaseSelectView
    {
    }

    public class PageAppDatabaseSelectView : PageDatabaseSelectView
    {
    }

    public class PageInternationalSettingsExtView : PageInternationalSettingsView
    {
    }

    /// <summary>
    /// The multi-select layout serves this variant as well.
    /// </summary>
    public class PageMultiAllSelectedItemView : PageMultiSelectItemView
    {
    }

    public class PageSelectItemSelectedView : PageSelectItemView
    {
    }

    /// <summary>
    /// The backup reminder page is shown with the select-item layout.
    /// </summary>
    public class PageBackupReminderView : PageSelectItemView
    {
    }
}
