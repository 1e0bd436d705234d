/*
 * Builds the text for a backup-reminder dialog from the model's last backup date, and handles its
 * two buttons. The constructor sets the title and the two captions from resources, then picks one
 * of two messages: one that names the last backup date, and a shorter one without it. OK opens the
 * backup wizard window, while Ignore only marks the dialog as cancelled.
 */
using System;
using System.Threading;

using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs
{
    public sealed class BackupReminderDialogPageViewModel : DialogPageViewModel
    {
        #region Data

        private readonly IBackupReminder _model;
        private string _strBackupReminderText;

        #endregion

        #region Properties

        public string BackupReminderText
        {
            get
            {
                return _strBackupReminderText;
            }
            set
            {
                _strBackupReminderText = value;
                NotifyOfPropertyChange(() => BackupReminderText);
            }
        }

        #endregion

        #region Constructors

        public BackupReminderDialogPageViewModel(IBackupReminder model)
        {
            _model = model;
            var lbd = _model.GetLastBackupDate();
            ButtonCancelCaption = Fleetviewer.Ignore;
            DisplayName = Fleetviewer.BackupReminder;
            ButtonOKCaption = Fleetviewer.BackupNow;
            // Only a date whose day part equals that of DateTime.MaxValue chooses the message
            // without a date.
            if (lbd.Date != DateTime.MaxValue.Date)
            {
                // convert only to the date and not time and change it based on the current regional setting
                var dateAsDate = DateTime.Parse(lbd.ToString(), Thread.CurrentThread.CurrentCulture);
                // The format gives a two-digit day, a month abbreviation taken from the current
                // culture and a four-digit year. Trim removes only outer spaces.
                string dateAsString = dateAsDate.ToString("dd MMM yyyy").Trim();
                // The parts are joined with no separators, so any spacing between sentences comes
                // from the resource strings themselves.
                _strBackupReminderText = String.Format("{0} : {1}{2}{3}", Fleetviewer.ThisIsaReminderToMake, dateAsString, Fleetviewer.IfYouWouldLikeToMake, Fleetviewer.OtherwiseClickIgnoreToDisregardThis);
            }
            else
            {
                _strBackupReminderText = String.Format("{0}{1}{2}", Fleetviewer.ThisIsaReminderToMakea, Fleetviewer.IfYouWouldLikeToMake, Fleetviewer.OtherwiseClickIgnoreToDisregardThis);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Cancelled is cleared before the wizard shell opens with the "BackupReminder" argument,
        /// so callers can tell which button was chosen.
        /// </summary>
        public override void OK()
        {
            Cancelled = false;
            WM.ShowWindow<WizardShellViewModel>("BackupReminder");
        }

        public override void Cancel()
        {
            Cancelled = true;
        }

        #endregion

    }
}
