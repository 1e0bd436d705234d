/*
 * Sets the wizard buttons once in the constructor and then computes Description from the injected
 * page view context on every read, so the caller must pass a non-null context.
 */
#region Using Directives

using Fenmerex.OFV.PL.Libraries.App.ViewModels.Base;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Localization = Fenmerex.OFV.Resources.Utils;

#endregion

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public class PageFinishedOKViewModel : PageViewModel, IPageFinishedOKViewModel
    {
        #region Static and Constant Fields

        /// <summary>
        /// Kept only for Description, which rereads it on every get, so later changes to its
        /// description are shown.
        /// </summary>
        private readonly IPageViewContext _pageViewContext;

        #endregion

        #region Constructors and Destructors

        public PageFinishedOKViewModel(IPageViewContext pageViewContext,
            bool canPrevious)
        {
            _pageViewContext = pageViewContext;

            CanCancel = false;
            CanPrevious = canPrevious;
            CanNext = false;
            CanFinish = true;
        }

        /// <summary>
        /// Defaults to allowing Previous by passing true.
        /// </summary>
        public PageFinishedOKViewModel(IPageViewContext pageViewContext)
            : this(pageViewContext, true)
        {
        } 

        #endregion

        #region Properties

        #region Overrides of PageViewModel

        public override string Description
        {
            get
            {
                // A null or empty context description falls back to the resource string; otherwise
                // the text goes through Translate with a null second argument.
                return (string.IsNullOrEmpty(_pageViewContext.Description)
                            ? Fleetviewer.DataHasBeenImported
                            : Localization.Translate(_pageViewContext.Description, null));
            }
        }

        #endregion

        #endregion
    }
}
