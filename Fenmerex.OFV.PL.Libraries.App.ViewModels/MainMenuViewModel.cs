/*
 * Provides the main-menu panel of the application window. Each menu command opens a modal wizard
 * shell for one WizardGroup, and the data-centre command picks an XP-specific group when the
 * operating system reports Windows NT 5.x other than 5.0. Through the IMainWindowPanelViewModel
 * members, the action button or Ctrl+F4 returns a login view model as the next panel, while any
 * other key keeps this panel.
 */
namespace Fenmerex.OFV.PL.Libraries.App.ViewModels
{
    using System;
    using Caliburn.Micro;
    using Common.Libraries.App.CaliburnMicroExtensions;
    using Interfaces;
    using Resources.Properties;
    using Fenmerex.OFV.PL.Libraries.App.ViewModels.Aspects;
    using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
    using Utils;
    using System.Windows.Input;
    using IoC = Common.Libraries.App.CaliburnMicroExtensions.IoC;

    public sealed class MainMenuViewModel : Screen, IMainWindowPanelViewModel
    {
        //============================Commands===============================

        [DongleCheck]
        [Log]
        public void Admin()
        {
            LaunchWizard(WizardGroup.Admin);
        }

        [DongleCheck]
        [Log]
        public void DataCentre()
        {
            // Only the data-centre command branches on the operating system; every other command
            // always opens the same group.
            if(IsOperatingSystemXP())
            {
                LaunchWizard(WizardGroup.DataCentreXP);
            }
            else
            {
                LaunchWizard(WizardGroup.DataCentre);
            }
        }

        [DongleCheck]
        [Log]
        public void Help()
        {
            LaunchWizard(WizardGroup.Help);
        }

        [DongleCheck]
        [Log]
        public void DataViewer()
        {
            LaunchWizard(WizardGroup.DataViewer);
        }

        [DongleCheck]
        [Log]
        public void Export()
        {
            LaunchWizard(WizardGroup.Export);
        }

        [DongleCheck]
        [Log]
        public void Maintenance()
        {
            LaunchWizard(WizardGroup.Maintenance);
        }

        [DongleCheck]
        [Log]
        public void Reports()
        {
            LaunchWizard(WizardGroup.Reports);
        }
       
        //============================Helper Methods===============================
        static void LaunchWizard(WizardGroup wizardGroup)
        {
            // Resolves a WizardShellViewModel with the chosen group supplied under the name
            // "wizardGroup", then hands it to WM.ShowDialog.
            WM.ShowDialog(IoC.Get<WizardShellViewModel>("wizardGroup", wizardGroup));
        }

        //============================KeyPress===============================
        public string ActionButtonText
        {
            get { return Fleetviewer.ofvLogout; }
        }

        public IMainWindowPanelViewModel DoAction()
        {
            return IoC.Get<LoginViewModel>();
        }

        //Keyboard functions
        public IMainWindowPanelViewModel DoKeyboardAction(ActionExecutionContext context)
        {
            // The cast throws if the event arguments are not keyboard arguments.
            var args = (KeyEventArgs)context.EventArgs;
            // Ctrl only has to be among the held modifiers, so Ctrl+Shift+F4 also matches.
            if ((args.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && (args.Key == Key.F4))
            {
                args.Handled = true;
                return DoAction();
            }
            // Returning this keeps the main menu as the current panel.
            return this;
        }

        private bool IsOperatingSystemXP()
        {
            bool isXP = false;

            OperatingSystem os = Environment.OSVersion;
            Version vs = os.Version;

            // For example, version 5.1 or 5.2 gives true, while 5.0 or 6.1 gives false.
            if (os.Platform == PlatformID.Win32NT && vs.Major == 5 && vs.Minor != 0)
            {
                isXP = true;
            }

            return isXP;
        }
    }
}
