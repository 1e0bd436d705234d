namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Shell;

    using Caliburn.Micro;

    using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
    using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages.BL;
    using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
    using Fenmerex.OFV.Common.Libraries.App.Messages.BL;
    using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
    using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
    using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
    using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
    using Fenmerex.OFV.Resources.Properties;

    /// <summary>
    /// Class <see cref="PageDownloadProgressViewModel" />.
    /// Implements the <see cref="PageViewModel" />
    /// Implements the <see cref="IPageDownloadProgressViewModel" />
    /// </summary>
    public sealed class PageDownloadProgressViewModel
        : PageViewModel,
        IHandle<IDownloadProgressMessage>,
        IHandle<Common.Contracts.Libraries.App.Messages.ISaveProgressMessage>,
        IHandle<Common.Contracts.Libraries.App.Messages.ISearchProgressMessage>,
        IHandle<WizardCancelledMessage>,
        IHandle<IFileProcessingCompleteMessage>,
        IHandle<SmartCardReaderSearchMessage>,
        IHandle<SmartCardSavingDataMessage>,
        IHandle<SmartCardNoDataMessage>,
        IPageDownloadProgressViewModel
    {
        private readonly IDownloadProgress _model;
        private readonly IProgressPageViewContext _pageViewContext;
        private string _downloadText;
        private string _searchText;
        private string _saveText;
        private int _maximum;
        private int _downloadValue;
        private int _saveValue;
        private int _searchValue;
        private bool _started;
        private bool _searchIsIndeterminate;
        private bool _saveIsIndeterminate;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageDownloadProgressViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="pageViewContext">The page view context.</param>
        public PageDownloadProgressViewModel(IDownloadProgress model, IProgressPageViewContext pageViewContext)
        {
            this._model = model;
            this._pageViewContext = pageViewContext;
            this.CanPrevious = false;
            this.CanNext = false;
            this._started = false;
        }

        #region Bindable Properties

        /// <summary>
        /// Gets or sets the download text.
        /// </summary>
        /// <value>The download text.</value>
        public string DownloadText
        {
            get
            {
                return this._downloadText;
            }

            set
            {
                this._downloadText = value;
                this.NotifyOfPropertyChange(() => this.DownloadText);
            }
        }

        /// <summary>
        /// Gets or sets the download value.
        /// </summary>
        /// <value>The download value.</value>
        public int DownloadValue
        {
            get
            {
                return this._downloadValue;
            }

            set
            {
                this._downloadValue = value;
                this.NotifyOfPropertyChange(() => this.DownloadValue);
            }
        }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>The maximum.</value>
        public int Maximum
        {
            get
            {
                return this._maximum;
            }

            set
            {
                this._maximum = value;
                this.NotifyOfPropertyChange(() => this.Maximum);
            }
        }

        /// <summary>
        /// Gets or sets the save text.
        /// </summary>
        /// <value>The save text.</value>
        public string SaveText
        {
            get
            {
                return this._saveText;
            }

            set
            {
                this._saveText = value;
                this.NotifyOfPropertyChange(() => this.SaveText);
            }
        }

        /// <summary>
        /// Gets or sets the save value.
        /// </summary>
        /// <value>The save value.</value>
        public int SaveValue
        {
            get
            {
                return this._saveValue;
            }

            set
            {
                this._saveValue = value;
                this.NotifyOfPropertyChange(() => this.SaveValue);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [save is indeterminate].
        /// </summary>
        /// <value><c>true</c> if [save is indeterminate]; otherwise, <c>false</c>.</value>
        public bool SaveIsIndeterminate
        {
            get
            {
                return this._saveIsIndeterminate;
            }

            set
            {
                this._saveIsIndeterminate = value;
                this.NotifyOfPropertyChange(() => this.SaveIsIndeterminate);
            }
        }

        /// <summary>
        /// Gets or sets the search text.
        /// </summary>
        /// <value>The search text.</value>
        public string SearchText
        {
            get
            {
                return this._searchText;
            }

            set
            {
                this._searchText = value;
                this.NotifyOfPropertyChange(() => this.SearchText);
            }
        }

        /// <summary>
        /// Gets or sets the search value.
        /// </summary>
        /// <value>The search value.</value>
        public int SearchValue
        {
            get
            {
                return this._searchValue;
            }

            set
            {
                this._searchValue = value;
                this.NotifyOfPropertyChange(() => this.SearchValue);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [search is indeterminate].
        /// </summary>
        /// <value><c>true</c> if [search is indeterminate]; otherwise, <c>false</c>.</value>
        public bool SearchIsIndeterminate
        {
            get
            {
                return this._searchIsIndeterminate;
            }

            set
            {
                this._searchIsIndeterminate = value;
                this.NotifyOfPropertyChange(() => this.SearchIsIndeterminate);
            }
        }

        /// <summary>
        /// Gets the show download.
        /// </summary>
        /// <value>The show download.</value>
        public Visibility ShowDownload
        {
            get
            {
                return this._pageViewContext.ShowDownload;
            }
        }

        /// <summary>
        /// Gets the show search.
        /// </summary>
        /// <value>The show search.</value>
        public Visibility ShowSearch
        {
            get
            {
                return this._pageViewContext.ShowSearch;
            }
        }

        /// <summary>
        /// Gets the show save.
        /// </summary>
        /// <value>The show save.</value>
        public Visibility ShowSave
        {
            get
            {
                return this._pageViewContext.ShowSave;
            }
        }

        /// <summary>
        /// Gets the show arrows.
        /// </summary>
        /// <value>The show arrows.</value>
        public Visibility ShowArrows
        {
            get
            {
                return this._pageViewContext.ShowArrows;
            }
        }

        #endregion

        #region Overrides of Screen

        /// <summary>
        /// Called when deactivating.
        /// </summary>
        /// <param name="close">Inidicates whether or not this instance is being closed.</param>
        protected override void OnDeactivate(bool close)
        {
            EA.Publish(new TaskBarMessage(0, 0, TaskbarItemProgressState.None));
            EA.Unsubscribe(this);
        }

        /// <summary>
        /// Called when the view is loaded.
        /// </summary>
        /// <param name="view">The view.</param>
        protected override void OnViewLoaded(object view)
        {
            EA.Subscribe(this);

            if (this._started)
            {
                return;
            }

            this._model.StartDownload();
            this._started = true;
        }

        /// <summary>
        /// Populates this instance.
        /// </summary>
        public override void Populate()
        {
            this.Description = this._pageViewContext.Description;
            this.DownloadText = this._pageViewContext.DownloadText;
            this.SearchText = this._pageViewContext.SearchText;
            this.SaveText = this._pageViewContext.SaveText;
            this.Maximum = this._model.SelectedFileCount;
        }

        #endregion

        #region Implementation of IHandle<IDownloadProgressMessage>

        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(IDownloadProgressMessage message)
        {
            this.SearchValue = this._model.SelectedFileCount;
            this.DownloadValue = message.NumFilesProcessed;

            var numFilesProcessed = string.Format(Resources.Properties.Fleetviewer.SavingFileXofY, 
                        message.NumFilesProcessed,
                        message.NumFilesSelected);

            this.Description = string.Format("{0} {1}", numFilesProcessed, message.FileName);
            EA.Publish(new TaskBarMessage(this._model.SelectedFileCount, this.DownloadValue, TaskbarItemProgressState.Normal));

            this.Refresh();
            this.ParentRefresh();
        }

        #endregion

        #region Implementation of IHandle<ISaveProgressMessage>

        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(Common.Contracts.Libraries.App.Messages.ISaveProgressMessage message)
        {
             EA.Publish(new TaskBarMessage(0, 0, TaskbarItemProgressState.Indeterminate));
        }

        #endregion

        #region Implementation of IHandle<ISearchProgressMessage>

        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(Common.Contracts.Libraries.App.Messages.ISearchProgressMessage message)
        {
        }

        #endregion

        #region Implementation of IHandle<WizardCancelledMessage>

        /// <summary>
        /// Handles a cancelled message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(WizardCancelledMessage message)
        {
            this._model.Cancel();
        }

        #endregion

        #region Implementation of IHandle<IFileProcessingCompleteMessage>

        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(IFileProcessingCompleteMessage message)
        {
            EA.Publish(new TaskBarMessage(0, 0, TaskbarItemProgressState.None));
            this.SaveValue = this._model.SelectedFileCount;
            this.CanNext = true;
            EA.Publish(new AutoAdvanceWizardMessage());
        }

        #endregion


        #region Implementation of IHandle<SmartCardReaderSearchMessage>

        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(SmartCardReaderSearchMessage message)
        {
            this.SearchIsIndeterminate = message.Started;
            EA.Publish(new TaskBarMessage(message.Started));
        }

        #endregion

        #region Implementation of IHandle<SmartCardSavingDataMessage>

        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(SmartCardSavingDataMessage message)
        {
            this.SaveIsIndeterminate = message.Started;
            EA.Publish(new TaskBarMessage(message.Started));
        }

        /// <summary>
        /// Handles the messages to display if no smart cards found.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(SmartCardNoDataMessage message)
        {
            EA.Publish(new DisplayExceptionToUserMessage(Resources.Properties.Fleetviewer.CannotFindValidSmartCardForDownload, string.Empty, 99, string.Empty));
        }

        #endregion
    }
}
