/*
 * Implements the contract interface, so code that knows only that interface can read the
 * confirmation text.
 */
using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages.PL;

namespace Fenmerex.OFV.Common.Libraries.App.Messages.PL
{
    public sealed class UserNeedsToConfirmWizardStartMessage : IUserNeedsToConfirmWizardStartMessage
    {
        public UserNeedsToConfirmWizardStartMessage(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
