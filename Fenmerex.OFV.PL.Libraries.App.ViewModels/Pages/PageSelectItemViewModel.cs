namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    using System.Linq;
    using System.Linq.Expressions;

    using Fenmerex.OFV.DA.Contracts.Plugins.App;
    using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
    using Fenmerex.OFV.PL.Libraries.App.Utils;
    using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
    using Fenmerex.OFV.Resources.Properties;
    
    /// <summary>
    /// Class <see cref="PageSelectItemViewModel{T}" />.
    /// Implements the <see cref="PageViewModel" />
    /// Implements the <see cref="IHasDataGridPageViewContext" />
    /// </summary>
    public class PageSelectItemViewModel<T>
        : PageViewModel, 
        IHasDataGridPageViewContext
        where T : class, IIdentifiable
    {
        internal readonly ISelectableFilterableDataList<T> Model;
        private Selectable<T> _selectedItem;
        private string _message = string.Empty;
        private SelectableObservableCollection<T> _dataCollection;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageSelectItemViewModel{T}" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="pageViewContext">The page view context.</param>
        public PageSelectItemViewModel(ISelectableFilterableDataList<T> model, IDataGridPageViewContext pageViewContext)
        {
            this.Model = model;
            this.PageViewContext = pageViewContext;
        }

        #region Implementation of IPageViewModel

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get
            {
                return this.PageViewContext.Description;
            }
        }

        #endregion

        #region Implementation of IHasDataGridPageViewContext

        /// <summary>
        /// Gets the page view context.
        /// </summary>
        public IDataGridPageViewContext PageViewContext
        {
            get;
            private set;
        }

        #endregion

        #region Bindable Properties

        /// <summary>
        /// Gets or sets the help box.
        /// </summary>
        public string HelpBox
        {
            get
            {
                return this._message;
            }

            set
            {
                this._message = value;
                this.NotifyOfPropertyChange(() => this.HelpBox);
                this.ParentRefresh();
            }
        }

        /// <summary>
        /// Gets the data collection.
        /// </summary>
        /// <value>The data collection.</value>
        public SelectableObservableCollection<T> DataCollection
        {
            get
            {
                return this._dataCollection;
            }

            internal set
            {
                this._dataCollection = value;
                this.NotifyOfPropertyChange(() => this.DataCollection);
            }
        }

        public override bool CanNext
        {
            get
            {
                return this.SelectedItem != null;
            }
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        public Selectable<T> SelectedItem
        {
            get
            {
                return this._selectedItem;
            }

            set
            {
                this._selectedItem = value;
                this.ParentRefresh();
            }
        }
        #endregion

        #region Overrrides of Screen

        /// <summary>
        /// Called when initializing.
        /// </summary>
        protected override void OnInitialize()
        {
            this.CanPrevious = true;
            this.ParentRefresh();
        }
        #endregion

        /// <summary>
        /// Populates this instance.
        /// </summary>
        public override void Populate()
        {
            this.Description = this.PageViewContext.Description;
            this.HasSearchBox = this.PageViewContext.HasSearchBox;
            this.DataCollection = new SelectableObservableCollection<T>(this.Model.GetList());
            this.NotifyOfPropertyChange(() => this.DataCollection);
        }

        /// <summary>
        /// Updates the model.
        /// </summary>
        public override void UpdateModel()
        {
            this.Model.SelectItems(new System.Collections.Generic.List<int> { this.SelectedItem.Id });
        }

        #region Methods

        /// <summary>
        /// Searches the specified filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        public virtual void Search(string filter)
        {
            this.DataCollection = new SelectableObservableCollection<T>(this.Model.Filter(filter));

            if (!this.DataCollection.Any())
            {
                this.HelpBox = Fleetviewer.TheSearchCriteriaEnteredDoesNot;
            }
            else
            {
                this.HelpBox = string.Empty;
            }
        }

        /// <summary>
        /// Resets the search.
        /// </summary>
        public virtual void ResetSearch()
        {
            this.DataCollection = new SelectableObservableCollection<T>(this.Model.GetList());
            this.HelpBox = string.Empty;
        }
        #endregion
    }
}
