/*
 * Lets a wizard page ask the user for a folder through an IFolderBrowser dialog and pass the
 * chosen path to the model. OnViewLoaded keeps the view so Browse can give it to the dialog. The
 * dialog's Completed event then stores the path, enables Next and refreshes the parent.
 * UpdateModel copies the stored path to the model.
 */
using System.Windows;
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.PL.Contracts.Libraries.App.StandardDialogs;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using System.Windows.Forms;
using IoC = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public class PageBrowseForFolderViewModel : PageViewModel, IHandlesABrowserDialog
    {
        private readonly IRequiresFolderPath _model;
        private readonly IFileBrowserPageViewContext _pageViewContext;

        /// <summary>
        /// Stays null when the loaded view is not a DependencyObject, and is then passed to the
        /// dialog as is.
        /// </summary>
        private DependencyObject _attachedView;

        private string _selectedFolder;

        public PageBrowseForFolderViewModel(IRequiresFolderPath model, IFileBrowserPageViewContext pageViewContext)
        {
            _model = model;
            CanPrevious = true;
            // Next stays disabled until a folder has been picked in the dialog.
            CanNext = false;
            _pageViewContext = pageViewContext;
            Description = _pageViewContext.Description;

        }

        public string SelectedFolder
        {
            get
            {
                return _selectedFolder;
            }
            set
            {
                _selectedFolder = value;
                NotifyOfPropertyChange(() => SelectedFolder);
            }
        }

        private void FolderBrowserCompleted(object sender, ResultCompletionEventArgs e)
        {
            var dlg = (IFolderBrowser)sender;

            // A cancelled or otherwise non-OK result leaves the previous folder and the Next state
            // untouched.
            if (dlg.Result != DialogResult.OK)
            {
                return;
            }

            SelectedFolder = dlg.FolderPath;

            CanNext = true;

            ParentRefresh();
        }

        protected override void OnViewLoaded(object view)
        {
            if (view is DependencyObject)
            {
                _attachedView = (DependencyObject)view;
            }
        }

        public void Browse()
        {
            var folderBrowser = IoC.Get<IFolderBrowser>();

            folderBrowser.Description = Fleetviewer.PleaseSpecifyTheLocationOfThe;

            folderBrowser.Completed += FolderBrowserCompleted;

            // The result arrives through FolderBrowserCompleted, which is subscribed just above,
            // before Execute starts the dialog.
            folderBrowser.Execute(new ActionExecutionContext() { View = _attachedView });
        }

        public override void UpdateModel()
        {
            _model.FolderPath = SelectedFolder;
        }
    }
}
