/*
 * Wraps the given dialog page in a DialogShellViewModel, shows it once the view loads, and
 * forwards Populate, UpdateModel and Validate to that shell, so the wizard treats the dialog's
 * data as this page's own.
 */
using System.Windows;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public sealed class PageDialogLauncherViewModel :
        PageViewModel,
        IPageDialogLauncherViewModel
    {
        readonly DialogShellViewModel _dialogVm;
        readonly bool _closeWizardOnOK;

        public PageDialogLauncherViewModel(IDialogPageViewModel dialogVm, bool closeWizardOnOK)
        {
            _dialogVm = new DialogShellViewModel(dialogVm);
            _closeWizardOnOK = closeWizardOnOK;
            // Next stays disabled unless the dialog returns true and the wizard is kept open.
            CanNext = false;
        }

        /// <summary>
        /// Defaults closeWizardOnOK to true, so an OK result also closes the wizard.
        /// </summary>
        public PageDialogLauncherViewModel(IDialogPageViewModel dialogVm) : this(dialogVm, true) { }

        protected  override void OnViewLoaded(object view)
        {
            var result = WM.ShowDialog(_dialogVm);

            // Null and false both count as cancel here.
            if (result == null || result == false || _closeWizardOnOK)
            {
                EA.Publish(new CloseWizardMessage());
                return;
            }
            // Next is enabled before the advance message is published.
            CanNext = true;
            EA.Publish(new AutoAdvanceWizardMessage());
        }

        public override void Populate()
        {
            _dialogVm.Populate();
        }

        public override void UpdateModel()
        {
            _dialogVm.UpdateModel();
        }

        public override bool Validate()
        {
            return _dialogVm.Validate();
        }
    }
}
