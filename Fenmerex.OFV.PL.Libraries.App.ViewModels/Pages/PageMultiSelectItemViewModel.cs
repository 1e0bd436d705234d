#region Imports

using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.PL.Contracts.Libraries.App.StandardDialogs;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.Utils;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

#endregion

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    ///     The page multi select item view model.
    /// </summary>
    /// <typeparam name="T">
    /// </typeparam>
    public class PageMultiSelectItemViewModel<T> : PageViewModel, IHasDataGridPageViewContext where T : class, IIdentifiable
    {
        #region Data

        /// <summary>
        ///     Defines the _dataCollection
        /// </summary>
        private SelectableObservableCollection<T> _dataCollection = new SelectableObservableCollection<T>();

        /// <summary>
        ///     Defines the _model
        /// </summary>
        internal readonly ISelectableFilterableDataList<T> _model;

        /// <summary>
        ///     Defines the _message
        /// </summary>
        private string _message = string.Empty;

        /// <summary>
        ///     Defines the _selectedItem
        /// </summary>
        private T _selectedItem;

        /// <summary>
        /// Defines the _canAll.
        /// </summary>
        private bool _canAll;

        /// <summary>
        /// Defines the _bIsAllVisible
        /// </summary>
        private Visibility _bIsAllVisible;

        /// <summary>
        /// Defines the _bNoneAllVisible
        /// </summary>
        private Visibility _bNoneAllVisible;

        #endregion

        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="PageMultiSelectItemViewModel{T}"/> class.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        /// <param name="pageViewContext">The page view context</param>
        public PageMultiSelectItemViewModel(
            ISelectableFilterableDataList<T> model, IDataGridPageViewContext pageViewContext)
        {
            CanPrevious = true;
            _model = model;
            PageViewContext = pageViewContext;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets PageViewContext.
        /// </summary>
        public IDataGridPageViewContext PageViewContext { get; private set; }

        /// <summary>
        ///     Gets or sets DataCollection.
        /// </summary>
        public SelectableObservableCollection<T> DataCollection
        {
            get
            {
                return _dataCollection;
            }

            internal set
            {
                _dataCollection = value;
                NotifyOfPropertyChange(() => DataCollection);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether CanAll.
        /// </summary>
        public bool CanAll
        {
            get
            {
                return _canAll;
            }

            set
            {
                _canAll = value;
                NotifyOfPropertyChange(() => CanAll);
            }
        }

        /// <summary>
        /// Gets a value indicating whether CanNone.
        /// </summary>
        public bool CanNone
        {
            get
            {
                return DataCollection.Selected().Count > 0;
            }
        }

        /// <summary>
        /// Gets or sets the help box message
        /// </summary>
        public string HelpBox
        {
            get
            {
                return _message;
            }

            set
            {
                _message = value;
                NotifyOfPropertyChange(() => HelpBox);
                ParentRefresh();
            }
        }

        /// <summary>
        /// Gets or sets the all visible flag
        /// </summary>
        public Visibility IsAllVisible 
        { 
            get { return _bIsAllVisible; }
            set
            {
                _bIsAllVisible = value; 
                NotifyOfPropertyChange(() => IsAllVisible);
            }
        }

        /// <summary>
        /// Gets or sets the IsNoneVisible flag
        /// </summary>
        public Visibility IsNoneVisible
        {
            get { return _bNoneAllVisible; }
            set
            {
                _bNoneAllVisible = value; 
                NotifyOfPropertyChange(() => IsNoneVisible);
            }
        }

        /// <summary>
        ///     Gets or sets SelectedItem.
        /// </summary>
        public T SelectedItem
        {
            get
            {
                return _selectedItem;
            }

            set
            {
                _selectedItem = value;
                ParentRefresh();
            }
        }

        /// <summary>
        /// The can next.
        /// </summary>
        public override bool CanNext
        {
            get
            {
                return DataCollection.Any(s => s.Selected);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Populates the page
        /// </summary>
        public override void Populate()
        {
            Description = PageViewContext.Description;
            HasSearchBox = PageViewContext.HasSearchBox;
            DataCollection = new SelectableObservableCollection<T>(_model.GetList());
            DataCollection.PreSelected(_model.InitialSelection());
            SetAllButton();
        }

        /// <summary>
        ///     Updates the model.
        /// </summary>
        public override void UpdateModel()
        {
            _model.SelectItems(DataCollection.Selected());
        }

        /// <summary>
        ///     Validates the specified page.
        /// </summary>
        /// <returns>
        ///     The validate.
        /// </returns>
        public override bool Validate()
        {
            return true;
        }

        /// <summary>
        ///     Callback that indicates that an item has been checked.
        /// </summary>
        public void Checked(Selectable<T> item)
        {
            item.Selected = true;
            SetAllButton();
            RefreshAll();
        }

        /// <summary>
        /// Repopulates the bindings for the view
        /// </summary>
        private void RefreshAll()
        {
            Refresh();

            ParentRefresh();
        }

        /// <summary>
        ///     Callback that indicates that an item has been unchecked.
        /// </summary>
        public void Unchecked(Selectable<T> item)
        {
            item.Selected = false;
            SetAllButton();
            RefreshAll();
        }

        /// <summary>
        ///     Selects all items.
        /// </summary>
        public void All()
        {
            DataCollection.SelectAll();
            RefreshAll();
        }

        /// <summary>
        ///     Deselects all items.
        /// </summary>
        public void None()
        {
            DataCollection.DeselectAll();
            RefreshAll();
        }

        /// <summary>
        ///     Filters the list by the given text.
        /// </summary>
        public void Search(string matching)
        {
            DataCollection.DeselectAll();
            DataCollection = new SelectableObservableCollection<T>(_model.Filter(matching));
            DataCollection.PreSelected(_model.InitialSelection());
            SetAllButton();

            IsAllVisible = DataCollection.Count == 0 ? Visibility.Hidden : Visibility.Visible; 
            IsNoneVisible = DataCollection.Count == 0 ? Visibility.Hidden : Visibility.Visible;
            HelpBox = DataCollection.Count == 0
                          ? Fleetviewer.TheSearchCriteriaEnteredDoesNot
                          : string.Empty;
        }

        /// <summary>
        ///     Restores the unfiltered list.
        /// </summary>
        public void ResetSearch()
        {
            DataCollection.DeselectAll();
            DataCollection = new SelectableObservableCollection<T>(_model.GetList());
            DataCollection.PreSelected(_model.InitialSelection());
            SetAllButton();
            IsAllVisible = Visibility.Visible;
            IsNoneVisible = Visibility.Visible;
            HelpBox = string.Empty;
        }

        /// <summary>
        ///     Enables the all button when some items are not selected.
        /// </summary>
        public void SetAllButton()
        {
            var unselectedItems = (from s in _dataCollection where !s.Selected select s).ToList();
            CanAll = unselectedItems.Count > 0;
        }

        #endregion
    }
}
