#region Imports

using Caliburn.Micro;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

#endregion

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    ///     The page simple text view model.
    /// </summary>
    public sealed class PageSimpleTextViewModel : PageViewModel
    {
        #region Data

        /// <summary>
        ///     Defines the _model
        /// </summary>
        private readonly object _model;

        /// <summary>
        /// Defines the _pageViewContext.
        /// </summary>
        private readonly IPageViewContext _pageViewContext;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PageSimpleTextViewModel"/> class.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        /// <param name="pageViewContext">
        /// The page view context.
        /// </param>
        public PageSimpleTextViewModel(
            object model, 
            IPageViewContext pageViewContext)
        {
            _model = model;
            _pageViewContext = pageViewContext;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets Instructions.
        /// </summary>
        public string Instructions { get; set; }

        #endregion

        #region OnEvents

        /// <summary>
        ///     Called when initializing.
        /// </summary>
        /// <remarks>
        ///     See this
        ///     <see
        ///         cref="http://caliburnmicro.codeplex.com/wikipage?title=The%20Lifecycle%20of%20a%20Screen&referringTitle=Documentation">
        ///         wiki page
        ///     </see>
        ///     .
        /// </remarks>
        protected override void OnInitialize()
        {
            ParentRefresh();
        }
        #endregion

        #region Methods

        /// <summary>
        /// The populate.
        /// </summary>
        public override void Populate()
        {
            Description = _pageViewContext.Description;
            Text = string.Empty;
            Instructions = string.Empty;
        }
        #endregion
    }
}
