/*
 * Handles the login panel. Credentials are requested over the event aggregator and checked by the
 * login model. On failure the panel returns itself, and on success it returns the main menu view
 * model. DoAction and DoKeyboardAction share a failed-attempt counter and a dialog flag, so the
 * key event after a failed attempt only clears the flag. Every third counted failure opens an
 * unsuccessful-login dialog, and a successful login records the login time and may show a backup
 * reminder first.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Aspects;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Interfaces;
using Fenmerex.OFV.PL.Libraries.App.Utils;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc;
using Fenmerex.OFV.Services.Libraries.PWCode;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using Fenmerex.OFV.Services.Plugins.Utils.Misc;
using IoC = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels
{
    public sealed class LoginViewModel : Screen, IMainWindowPanelViewModel
    {
        private readonly IUserLoginDP _model;
        private readonly IBackupReminder _backupReminderModel;
        /// <summary>
        /// Owner for alert boxes; it is set when the view loads and stays null if the view is not a
        /// DependencyObject.
        /// </summary>
        private DependencyObject _attachedView;
        public string UserName { get; set; }
        public string Password { get; set; }
        
        public LoginViewModel(IUserLoginDP model, IBackupReminder backupReminderModel)
        {
            _model = model;
            _backupReminderModel = backupReminderModel;
        }

        public string ActionButtonText
        {
            get { return Fleetviewer.ofvLogin; }
        }

        #region Screen Members
        protected override void OnViewLoaded(object view)
        {
            if (view is DependencyObject)
            {
                _attachedView = (DependencyObject)view;
            }
        }
        #endregion
        /// <summary>
        /// Code derived from the admin password at the last admin lockout; it stays empty until
        /// then.
        /// </summary>
        private string _secretCode = string.Empty;
        [DongleCheck]
        public IMainWindowPanelViewModel DoAction()
        {
            // Username and Password are read back right after Publish, so a subscriber has to fill
            // them in during that call.
            var kvmMessage = new RequestCredentialsMessage();
            EA.Publish(kvmMessage);           

            var username = kvmMessage.Username;
            var loginResultIsValid = _model.Login(username, kvmMessage.Password);

            // User details are not valid, return the original login screen vm
            if (!loginResultIsValid)
            {
                MsgBox.Alert(Fleetviewer.InvalidUsernameOrPassword, _attachedView);
                _isDialogDisplayed = true;

                // Only attempts with both fields non-empty are counted, so a blank submission
                // shows the alert but never brings the dialog closer.
                if (username != string.Empty && kvmMessage.Password != string.Empty)
                {
                    _iFailedAttempts++;
                }

                // The counter goes back to 0 on reaching three, so the dialog recurs every three
                // counted failures: failures one and two show only the alert, and the third shows
                // the alert followed by the dialog.
                if(_iFailedAttempts == 3)
                {
                    _iFailedAttempts = 0;

                    // The name is trimmed and lower-cased first, so " Admin " matches the first
                    // spelling.
                    if (username.Trim().ToLower() == "admin" ||
                        username.Trim().ToLower() == "admın" ||
                        username.Trim().ToLower() == "админ")
                    {
                        IUSBKeyFunctions dongle = new global::Fenmerex.OFV.Services.Plugins.Utils.Misc.USBKeyFunctions();
                        string serialNo = Convert.ToString(dongle.GetUSBKeyDetails().SerialNumber);
                        // The secret code is derived from the stored admin password and is shown
                        // beside the USB key's serial number.
                        string password = _model.GetAdminPassword();
                        _secretCode = PasswordSecretCode.GetSecretCode(password);

                        string strMessage = string.Format("{0} \n\n{1} {2} \n\n{3} \n\n\n{4}\t{5}\n\n{6}\t{7}",
                                                          Fleetviewer.YouHaveAttemptedToLogInAs,
                                                          Fleetviewer.PleaseContactFenmerexElectronicsOn,
                                                          Fleetviewer.ofvSupportContactNumber,
                                                          Fleetviewer.PleaseQuoteTheFollowingInformationWhen,
                                                          Fleetviewer.SerialNumber, serialNo,
                                                          Fleetviewer.SecretCode, _secretCode);

                        // The dialog view model is resolved with the message and code passed as
                        // named values, then shown through the window manager with the configured
                        // dialog setting.
                        IoC.Get<IWindowManager>().ShowDialog(IoC.Get<UnsuccessfulLoginDialogViewModel>("strMessage",strMessage,"strSecretCode",_secretCode), null, AppConfiguration.GetShowDialogueSetting());
                    }
                    else
                    {
                        string message = string.Format("{0} \n\n{1}", Fleetviewer.YouHaveAttemptedToLogIn,
                                                       Fleetviewer.PleaseContactYourAdministratorToHave);

                        // Any other user name gets the contact-administrator text and an empty
                        // secret code.
                        IoC.Get<IWindowManager>().ShowDialog(IoC.Get<UnsuccessfulLoginDialogViewModel>("strMessage", message,"strSecretCode", string.Empty), null, AppConfiguration.GetShowDialogueSetting());
                    }
               }

                return this;
            }

            // User details are valid so first check if we need to fire the backup
            // reminder.
            var dLastLogin = _backupReminderModel.GetLastLoginTime();


            // The previous login time was read just above, before this call overwrites it, so the
            // reminder check looks at the earlier session.
            _model.UpdateLastLoginForUser(username);

            var d = _backupReminderModel.GetNextBackupDate();
            
            // The reminder shows when the next backup date is today or earlier and the previous
            // login fell on an earlier day. With a backup due yesterday and a last login yesterday
            // it shows, but a second login today skips it.
            if (d.Date <= DateTime.Now.Date && dLastLogin.Date < DateTime.Now.Date)
            {
                var backupReminderDialogPageViewModel = IoC.Get<BackupReminderDialogPageViewModel>();
                var dialogShellViewModel = IoC.Get<DialogShellViewModel>("content",backupReminderDialogPageViewModel);
                WM.ShowDialog(dialogShellViewModel);
            }

            return IoC.Get<MainMenuViewModel>();
        }
        private bool _isDialogDisplayed = false;
        private int _iFailedAttempts = 0;
        public IMainWindowPanelViewModel DoKeyboardAction(ActionExecutionContext context)
        {
            // The cast expects keyboard event args; any other kind throws InvalidCastException.
            var keyEventArgs = (KeyEventArgs)context.EventArgs;

            if (keyEventArgs.Key == Key.Return && ! _isDialogDisplayed) 
            {
                keyEventArgs.Handled = true;
                return DoAction();
            }
            // Any key other than a Return that is acted on clears the flag, including the first
            // key event after an alert.
            _isDialogDisplayed = false;
            return this;
        }
    }
}
