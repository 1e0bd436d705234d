#region Imports

using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;

#endregion

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    ///     The page drop down view model.
    /// </summary>
    public sealed class PageDropDownViewModel : PageViewModel
    {
        #region Data

        /// <summary>
        ///     Defines the _model
        /// </summary>
        private readonly IPreselectedSimpleOptions _model;

        /// <summary>
        /// Defines the _pageViewContext.
        /// </summary>
        private readonly IPageDropDownViewContext _pageViewContext;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PageDropDownViewModel"/> class.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        /// <param name="pageViewContext">
        /// The page view context.
        /// </param>
        public PageDropDownViewModel(
            IPreselectedSimpleOptions model, 
            IPageDropDownViewContext pageViewContext)
        {
            CanPrevious = true;
            _model = model;
            _pageViewContext = pageViewContext;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the collection.
        /// </summary>
        public IList<string> Collection
        {
            get
            {
                return _pageViewContext.SimpleList;
            }
        }

        /// <summary>
        ///     Gets or sets SelectedListItem.
        /// </summary>
        public string SelectedListItem { get; set; }

        /// <summary>
        /// Gets SelectAnItem.
        /// </summary>
        public string SelectAnItem
        {
            get
            {
                return _pageViewContext.SelecDropDownOption;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The populate.
        /// </summary>
        public override void Populate()
        {
            Description = _pageViewContext.Description;
            SelectedListItem = _model.PreselectedOption();
        }

        /// <summary>
        /// The update model.
        /// </summary>
        public override void UpdateModel()
        {
            _model.SelectedOption(SelectedListItem);
        }
        #endregion
    }
}
