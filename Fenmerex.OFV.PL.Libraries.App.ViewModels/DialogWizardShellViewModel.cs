/*
 * Ends a dialog-hosted wizard. Cancel and Finish each run the wizard's configured completion
 * action when one is set, passing false for cancel and true for finish. Otherwise they publish a
 * message asking the main window to close. The two paths exclude each other, because a completion
 * action returns before any close message is sent.
 */
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels
{
    public sealed class DialogWizardShellViewModel : WizardShellViewModel
    {
        public DialogWizardShellViewModel(IWizardDefinition wizardDefintion)
            : base(wizardDefintion)
        {
        }

        public override void Cancel()
        {
            if (GetOnCancelState())
            {
                DoCompletionAction(GetOnCancel(), false);
                return;
            }

            // There is not On action so close as normal. OnCancel causes all other Cancel methods to be by passed.
            EA.Publish(new CloseMainWindowMessage());
        }

        public override void Finish()
        {
            if (GetOnFinishState())
            {
                DoCompletionAction(GetOnFinish(), true);
                return;
            }

            EA.Publish(new CloseMainWindowMessage());
        }
    }
}
