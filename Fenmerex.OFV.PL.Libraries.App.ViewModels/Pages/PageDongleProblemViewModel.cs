/*
 * Wizard page shown when the dongle check fails. It flags the taskbar with an error state on
 * construction. Its Validate rechecks the dongle through the shared IDongleModel to decide whether
 * the wizard may move on, switch this page to a finish-only state, or close.
 */
using System;
using System.Windows.Shell;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public sealed class PageDongleProblemViewModel : PageViewModel
    {
        private readonly IDongleModel _model;

        public PageDongleProblemViewModel(IDongleModel model, IPageViewContext pageViewContext)
        {
            _model = model;
            Description = pageViewContext.Description;

            CanNext = true;
            CanPrevious = false;
            CanCancel = true;
            CanFinish = false;
            CancelState = false;

            EA.Publish(new TaskBarMessage(1, 1, TaskbarItemProgressState.Error));
        }

        public override bool Validate()
        {
            // When the key was already reported invalid before this recheck, for instance by an
            // earlier call that switched the page to finish-only, the wizard is closed instead of
            // checking again.
            if (_model.USBKeyFoundState == USBKeyFoundStatusEnum.InvalidKey)
            {
                EA.Publish(new CloseWizardMessage());

                return false;
            }

            // Refreshes USBKeyFoundState; the branches below read its new value.
            _model.CheckValidDonglePresent();

            if (_model.USBKeyFoundState == USBKeyFoundStatusEnum.Valid)
            {
                return true;
            }

            if (_model.USBKeyFoundState == USBKeyFoundStatusEnum.InvalidKey)
            {
                // Only Finish stays enabled, and ParentRefresh lets the hosting wizard pick up the
                // changed flags and description.
                Description = Fleetviewer.DongleDetectionFailedPleaseInsertDongle;
                CanCancel = false;
                CanNext = false;
                CanFinish = true;
                FinishState = false;

                ParentRefresh();

                return false;
            }

            // Valid and InvalidKey are handled above, so any other result here is treated as a
            // programming error.
            if (_model.USBKeyFoundState == USBKeyFoundStatusEnum.KeyNotChecked)
            {
                throw new InvalidOperationException("Call to CheckValidDonglePresent should never return USBKeyFoundStatusEnum.KeyNotChecked.");
            }

            throw new InvalidOperationException("Call to CheckValidDonglePresent has returned an unhandleable USBKeyFoundStatusEnum value.");
        }
    }
}
