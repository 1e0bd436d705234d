/*
 * Sets up a wizard page that has no behaviour of its own: its navigation flags and its
 * software-expired description are fixed once in the constructor.
 */
using Caliburn.Micro;

using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

using IWizardPageViewModel = Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels.IPageViewModel;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    /// The dongle activation confirmation page.
    /// </summary>
    public sealed class PageDongleActivationConfirmationViewModel : PageViewModel
    {
        public PageDongleActivationConfirmationViewModel()
        {
            CanCancel = true;
            // Going back is turned off here, so the user can only go forward with Next or leave
            // with Cancel.
            CanPrevious = false;
            CanNext = true;
            CanFinish = false;

            // Uses the same resource text as the dongle expired page.
            Description = Fleetviewer.YourSoftwareHasExpiredThisWizard;
        }

    }
}
