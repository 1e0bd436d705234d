#region Imports

using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.Utils;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

#endregion

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    ///     The page multi select view model with all items selected initially.
    /// </summary>
    /// <typeparam name="T">
    /// </typeparam>
    public class PageMultiAllSelectedItemViewModel<T> :PageMultiSelectItemViewModel<T> where T : class, IIdentifiable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PageMultiAllSelectedItemViewModel{T}"/> class.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        /// <param name="pageViewContext">The page view context</param>
        public PageMultiAllSelectedItemViewModel(
            ISelectableFilterableDataList<T> model, IDataGridPageViewContext pageViewContext)
            : base(model, pageViewContext)
        {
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
            All();
        }
        #endregion
    }
}
