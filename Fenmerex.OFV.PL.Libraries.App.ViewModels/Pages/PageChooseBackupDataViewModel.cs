using Fenmerex.OFV.BL.Contracts.Plugins.App.DataExchange;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    ///     Tells the user which data the desktop backup saves; the following page asks where.
    /// </summary>
    public sealed class PageChooseBackupDataViewModel : PageViewModel
    {
        public PageChooseBackupDataViewModel(IChooseBackupDataModel model, IPageViewContext pageViewContext)
        {
            Description = pageViewContext.Description;
            CanPrevious = true;
        }
    }
}
