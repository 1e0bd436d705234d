using Caliburn.Micro;

using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

using IWizardPageViewModel = Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels.IPageViewModel;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    /// ViewModel for a wizard page that ends the wizard process.
    /// </summary>
    public sealed class PageFinishedLogoutViewModel : PageFinishedOKViewModel, IPageFinishedLogoutViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PageFinishedLogoutViewModel"/> class.
        /// </summary>
        /// <param name="pageViewContext">The FleetViewer page view context (contains the wizard's context).</param>
        /// <param name="canPrevious">Determine whether to allow navigation to a previous page.</param>
        public PageFinishedLogoutViewModel( IPageViewContext pageViewContext, bool canPrevious ) 
            : base( pageViewContext, canPrevious)
        {
            _pageViewContext = pageViewContext;

            CanCancel = false;
            CanPrevious = canPrevious;
            CanNext = false;
            CanFinish = true;
        }

        private readonly IPageViewContext _pageViewContext;

        /// <summary>
        /// Get the page description.
        /// </summary>
        public override string Description
        {
            get
            {
                return string.IsNullOrEmpty(_pageViewContext.Description) ? Fleetviewer.DataHasBeenImported : _pageViewContext.Description;
            }
        }

        /// <summary>
        /// Called when deactivating.
        /// </summary>
        /// <param name="close">Inidicates whether or not this instance is being closed.</param>
        protected override void OnDeactivate(bool close)
        {
            if (close)
            {
                EA.Publish(new LogoutMessage(true));
            }
            base.OnDeactivate(close);
        }
    }
}
