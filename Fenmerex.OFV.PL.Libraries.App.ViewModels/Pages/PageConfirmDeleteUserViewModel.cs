using System.Windows;

using Caliburn.Micro;

using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.Utils;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    /// PageConfirmDeleteUserViewModel is the ViewModel for a page used to confirm the deletion of a user.
    /// </summary>
    public sealed class PageConfirmDeleteUserViewModel : PageAutoAdvanceViewModel
    {
        /// <summary>
        /// Field for the model.
        /// </summary>
        private readonly IPerformActionOnUser _model;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageConfirmDeleteUserViewModel"/> class.
        /// </summary>
        /// <param name="model">The db interface.</param>
        /// <param name="pageViewContext">The FleetViewer page view context (contains the wizard's context).</param>
        public PageConfirmDeleteUserViewModel( IPerformActionOnUser model, IPageViewContext pageViewContext )
            : base(model, pageViewContext)
        {
            _model = model;
            CanFinish = false;
            CanNext = false;
            CanPrevious = true;
        }

        /// <summary>
        /// Hides the marquee before the action.
        /// </summary>
        public override void BeforeAction()
        {
            ShowMarquee = Visibility.Hidden;
        }

        /// <summary>
        /// Do the action.
        /// </summary>
        public override void DoAction()
        {
            if (MsgBox.YesNo(Fleetviewer.DoYouWishToDeleteThe + " " + _model.UserName, AttachedView) ==
                MessageBoxResult.Yes)
            {
                _model.DoAction();
            }
        }

        /// <summary>
        /// Perform an action after calling DoAction on a background thread.
        /// </summary>
        public override void AfterAction()
        {
            EA.Publish(new AutoPreviousWizardMessage());
        }
    }
}
