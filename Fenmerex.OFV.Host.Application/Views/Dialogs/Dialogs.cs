/*
 * Code-behind of the dialog views: each constructor loads its markup through InitializeComponent.
 * The large print preview dialog also hands its WinForms host to ReportHosting, as the print
 * preview page does. ReportHosting then shows the view model's report control in that host. It
 * sets the host's child when a view model arrives, and again whenever that view model reports a
 * new ReportPreview.
 */
using System.Windows.Forms.Integration;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs;

namespace Fenmerex.OFV.PL.Libraries.App.Views.Dialogs
{
    public partial class DialogShellView
    {
        public DialogShellView()
        {
            InitializeComponent();
        }
    }

    public partial class AdminOnlyDialogView
    {
        public AdminOnlyDialogView()
        {
            InitializeComponent();
        }
    }

    public partial class UnsuccessfulLoginDialogView
    {
        public UnsuccessfulLoginDialogView()
        {
            InitializeComponent();
        }
    }

    public partial class BackupReminderDialogPageView
    {
        public BackupReminderDialogPageView()
        {
            InitializeComponent();
        }
    }

    public partial class PrintDialogPageView
    {
        public PrintDialogPageView()
        {
            InitializeComponent();
        }
    }

    public partial class ActivityViewerDialogView
    {
        public ActivityViewerDialogView()
        {
            InitializeComponent();
        }
    }

    public partial class SpeedViewerDialogView
    {
        public SpeedViewerDialogView()
        {
            InitializeComponent();
        }
    }

    public partial class LicenceInfoDialogPageView
    {
        public LicenceInfoDialogPageView()
        {
            InitializeComponent();
        }
    }

    public partial class ToolsAndSettingsDialogPageView
    {
        public ToolsAndSettingsDialogPageView()
        {
            InitializeComponent();
        }
    }

    public partial class ServerDatabaseRestoreDialogPageView
    {
        public ServerDatabaseRestoreDialogPageView()
        {
            InitializeComponent();
        }
    }

    public partial class LargePrintPreviewDialogView
    {
        public LargePrintPreviewDialogView()
        {
            InitializeComponent();
            // A data context of another type, or a null one, gives null here, and Follow then
            // leaves the host unchanged.
            DataContextChanged += (s, e) => ReportHosting.Follow(Report, e.NewValue as LargePrintPreviewDialogViewModel, vm => vm.ReportPreview);
        }
    }

    /// <summary>
    ///     Puts a view model's report control (WinForms) into the view's host, again whenever the view model replaces it.
    /// </summary>
    internal static class ReportHosting
    {
        /// <summary>
        /// The report selector picks the control out of the view model, so one helper serves any
        /// view model type that raises change notifications.
        /// </summary>
        public static void Follow<T>(WindowsFormsHost host, T viewModel, System.Func<T, System.Windows.Forms.Control> report)
            where T : System.ComponentModel.INotifyPropertyChanged
        {
            if (viewModel == null)
            {
                return;
            }
            host.Child = report(viewModel);
            // Only a notification named ReportPreview swaps the control; the name is fixed, so the
            // selector must read that property for the host to follow it.
            viewModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "ReportPreview")
                {
                    host.Child = report(viewModel);
                }
            };
        }
    }
}
