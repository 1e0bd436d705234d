/*
 * Final wizard page whose header, body message and instruction each pick a success or failure text
 * from the view context. The choice follows the model's FinishIsSuccess flag, which is read again
 * on every get. Only Finish is enabled, and FinishState copies that flag once at construction.
 */
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public sealed class PageFinishedViewModel : PageViewModel, IPageFinishedViewModel
    {
        /// <summary>
        ///     This property ensures the better maintainability of this view model against
        ///     IFinishedViewContext members changing. It also provides a convenient level of indirection.
        /// </summary>
        private readonly IFinishedModel _model;
        private readonly IFinishedPageViewContext _pageViewContext;

        public PageFinishedViewModel(IFinishedModel model, IFinishedPageViewContext pageViewContext)
        {
            _model = model;
            _pageViewContext = pageViewContext;

            // Initial button state
            CanCancel = false;
            CanPrevious = false;
            CanNext = false;
            CanFinish = true;

            FinishState = _model.FinishIsSuccess;
        }

        #region IFinishedViewContext Members
        public override string Description
        {
            get
            {
                // Overrides the base Description, so the header follows the outcome and the base's
                // stored description is not used.
                return _model.FinishIsSuccess ? _pageViewContext.HeaderOnSuccess : _pageViewContext.HeaderOnFail;
            }
        }

        public string BodyMessage
        {
            get { return _model.FinishIsSuccess ? _pageViewContext.MessageOnSuccess : _pageViewContext.MessageOnFail; }
        }

        public string BodyInstruction
        {
            get { return _model.FinishIsSuccess ? _pageViewContext.InstructionOnSuccess : _pageViewContext.InstructionOnFail; }
        }
        #endregion
    }
}
