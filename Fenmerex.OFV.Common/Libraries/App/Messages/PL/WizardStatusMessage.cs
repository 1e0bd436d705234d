/*
 * Carries one WizardActive flag, fixed in the constructor, to subscribers.
 */
namespace Fenmerex.OFV.Common.Libraries.App.Messages.PL
{
    public sealed class WizardStatusMessage
    {
        public WizardStatusMessage(bool wizardActive)
        {
            WizardActive = wizardActive;
        }

        public bool WizardActive { get; private set; }
    }
}
