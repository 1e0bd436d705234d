#region Imports

using System.Windows;
using System.Windows.Forms;

using Caliburn.Micro;

using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.PL.Contracts.Libraries.App.StandardDialogs;
using Fenmerex.OFV.Resources.Properties;

using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

using IoC = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;

#endregion


namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    ///     View model for the Browse for Open File Page
    /// </summary>
    public sealed class PageBrowseForOpenFileViewModel : PageViewModel
    {
        #region Data

        /// <summary>
        ///     Defines the _model
        /// </summary>
        private readonly IRequiresFilePath _model;

        /// <summary>
        /// Defines the _attachedView.
        /// </summary>
        private DependencyObject _attachedView;

        /// <summary>
        /// Defines the _selectedFile.
        /// </summary>
        private string _selectedFile;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="PageBrowseForOpenFileViewModel" />
        ///     class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="pageViewContext">
        /// The page view context.
        /// </param>
        public PageBrowseForOpenFileViewModel(IRequiresFilePath model, IPageViewContext pageViewContext)
        {
            _model = model;
            CanPrevious = true;
            CanNext = false;
            Description = pageViewContext.Description;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets SelectedFile.
        /// </summary>
        public string SelectedFile
        {
            get
            {
                return _selectedFile;
            }

            set
            {
                _selectedFile = value;
                NotifyOfPropertyChange(() => SelectedFile);
            }
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Handles the file browser completed event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void FileBrowserCompleted(object sender, ResultCompletionEventArgs e)
        {
            var ofb = (IOpenFileBrowser)sender;
            if (ofb.Result != DialogResult.OK)
            {
                return;
            }

            SelectedFile = ofb.FilePath;
            CanNext = true;
            ParentRefresh();
        }

        #endregion

        #region OnEvents

        /// <summary>
        /// Called when the element is loaded.
        /// </summary>
        /// <remarks>
        /// The <see cref="FrameworkElement.Loaded"/> event only works once. Because
        /// composition doesn't compose the same instance twice, we don't have to worry
        /// about the event firing more than once. If we were recomposing the same instance we'd have 
        /// to unsubscribe from this event to prevent reprocessing the view.
        /// </remarks>
        protected override void OnViewLoaded(object view)
        {
            if (view is DependencyObject)
            {
                _attachedView = (DependencyObject)view;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Browses the files.
        /// </summary>
        public void Browse()
        {
            IOpenFileBrowser ofb = IoC.Get<IOpenFileBrowser>();
            Description = Fleetviewer.PleaseSelectTheBackupFileTo;
            ofb.SetDefaultExtension(".SBF").SetFilter(Fleetviewer.FenmerexBackupFileSbfSbf).SetTitle(
                Fleetviewer.PleaseSelectTheBackupFileTo);
            ofb.Completed += FileBrowserCompleted;
            ofb.Execute(new ActionExecutionContext() { View = _attachedView });
        }

        /// <summary>
        /// Updates the model
        /// </summary>
        public override void UpdateModel()
        {
            _model.FilePath = SelectedFile;
        }

        #endregion
    }
}
