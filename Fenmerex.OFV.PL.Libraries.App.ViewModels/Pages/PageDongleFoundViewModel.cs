namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
    using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
    using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
    using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
    using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

    /// <summary>
    /// Class <see cref="PageDongleFoundViewModel" />.
    /// Implements the <see cref="PageViewModel" />     
    /// </summary>
    public sealed class PageDongleFoundViewModel
        : PageViewModel
    {
        private readonly IDongleModel _model;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageDongleFoundViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="pageViewContext">The page view context.</param>
        public PageDongleFoundViewModel(IDongleModel model, IPageViewContext pageViewContext)
        {
            this._model = model;

            this.Description = pageViewContext.Description;
            this.CanNext = false;
            this.CanPrevious = false;
            this.CanCancel = false;
            this.CanFinish = true;
            EA.Publish(new TaskBarMessage(false));
        }
    }
}
