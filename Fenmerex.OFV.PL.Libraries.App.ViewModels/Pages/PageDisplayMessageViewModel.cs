#region Imports

using Caliburn.Micro;

using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;

using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;

using Fenmerex.OFV.Common.Libraries.App.Messages.BL;

using Fenmerex.OFV.Common.Libraries.App.Messages.PL;

using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

#endregion

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    ///     The page display message view model.
    /// </summary>
    public sealed class PageDisplayMessageViewModel :
        PageViewModel,
        IHandle<ToolConnectedMessage>
    {
        #region Data

        private readonly IConditionalProgress _model;

        private readonly IPageViewContext _pageViewContext;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PageDisplayMessageViewModel" /> class.
        /// </summary>
        /// <param name="model">
        ///     The model.
        /// </param>
        /// <param name="pageViewContext">
        /// The page View Context.
        /// </param>
        public PageDisplayMessageViewModel(
            IConditionalProgress model, 
            IPageViewContext pageViewContext)
        {
            _pageViewContext = pageViewContext;
            _model = model;
            CanPrevious = true;
            CanNext = model.CanProgress;
            CanFinish = false;
        }

        #endregion

        #region Properties

        #endregion

        #region Event Handling

        /// <summary>
        /// Registers when connected
        /// </summary>
        public override void Populate()
        {
            EA.Subscribe(this);
            base.Populate();
        }

        /// <summary>
        ///     Called when view model is activated.
        /// </summary>
        /// <remarks>
        ///     See this
        ///     <see
        ///         cref="http://caliburnmicro.codeplex.com/wikipage?title=The%20Lifecycle%20of%20a%20Screen&referringTitle=Documentation">
        ///         wiki page
        ///     </see>
        ///     .
        /// </remarks>
        protected override void OnActivate()
        {
            _model.Initialize();
            base.OnActivate();
        }

        /// <summary>
        ///     Called when view model is de-activated.
        /// </summary>
        /// <remarks>
        ///     See this
        ///     <see
        ///         cref="http://caliburnmicro.codeplex.com/wikipage?title=The%20Lifecycle%20of%20a%20Screen&referringTitle=Documentation">
        ///         wiki page
        ///     </see>
        ///     .
        /// </remarks>
        protected override void OnDeactivate(bool close)
        {
            _model.DeInit();
            base.OnDeactivate(close);
        }
        #endregion

        #region Methods

        /// <summary>
        ///     Validates the specified page.
        /// </summary>
        /// <returns>
        ///     The validate.
        /// </returns>
        public override bool Validate()
        {
            return _model.CanProgress;
        }

        /// <summary>
        /// Unregisters from the tool connected event.
        /// </summary>
        public override void UpdateModel()
        {
            EA.Unsubscribe(this);
            base.UpdateModel();
        }

        /// <summary>
        /// The override description.
        /// </summary>
        public override string Description
        {
            get
            {
                return _pageViewContext.Description;
            }
        }

        /// <summary>
        /// The handle.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        public void Handle(ToolConnectedMessage message)
        {
            CanNext = message.IsConnected;     
            ParentRefresh();
        }

        #endregion
    }
}
