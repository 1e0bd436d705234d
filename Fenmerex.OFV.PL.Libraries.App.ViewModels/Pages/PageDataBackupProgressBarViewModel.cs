using Fenmerex.OFV.BL.Contracts.Plugins.App.DataExchange;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    ///     Runs the desktop backup with a progress marquee, then moves on.
    /// </summary>
    public sealed class PageDataBackupProgressBarViewModel : PageAutoAdvanceViewModel
    {
        public PageDataBackupProgressBarViewModel(IDataBackupModel model, IPageViewContext pageViewContext)
            : base(model, pageViewContext)
        {
        }
    }
}
