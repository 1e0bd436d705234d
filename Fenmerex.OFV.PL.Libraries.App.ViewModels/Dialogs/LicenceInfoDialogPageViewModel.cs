/*
 * Dialog page view model that shows the dongle serial number, its expiry date and the days left,
 * all read once from the dongle model in the constructor, while navigation flags and the
 * description are copied from the licence view context.
 */
using System;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs
{
    public sealed class LicenceInfoDialogPageViewModel : PageViewModel
    {
        private int _dongle;
        private int _countdown;
        private string _expiry;

        public LicenceInfoDialogPageViewModel(IDongleModel model, ILicenceInfoViewContext pageViewContext)
        {
            CanCancel = pageViewContext.CanCancel;
            CanPrevious = pageViewContext.CanPrevious;
            CanNext = pageViewContext.CanNext;
            CanFinish = pageViewContext.CanFinish;
            Description = pageViewContext.Description;

            DongleNumber = model.SerialNumber;
            // Formatted with the short date pattern of the current culture.
            ExpiryDate = model.ExpiryDate.ToShortDateString();
            // Whole days from today's date to the expiry date: an expiry 10 days ahead gives 10,
            // and a past expiry gives a negative value. Any time-of-day part of ExpiryDate is
            // truncated by Days.
            Countdown = model.ExpiryDate.Subtract(DateTime.Now.Date).Days;
        }

        public int DongleNumber
        {
            get { return _dongle; }
            set
            {
                _dongle = value;
                NotifyOfPropertyChange(() => DongleNumber);
            }
        }

        public string ExpiryDate
        {
            get { return _expiry; }
            set
            {
                _expiry = value;
                NotifyOfPropertyChange(() => ExpiryDate);
            }
        }

        public int Countdown
        {
            get { return _countdown; }
            set
            {
                _countdown = value;
                NotifyOfPropertyChange(() => Countdown);
            }
        }
    }
}
