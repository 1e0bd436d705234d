/*
 * Carries the validation text and whether moving to the next page is still allowed.
 */
namespace Fenmerex.OFV.Common.Libraries.App.Messages.PL
{
    public sealed class PageValidationFailedMessage
    {
        public PageValidationFailedMessage(string message, bool canNext)
        {
            Message = message;
            CanNext = canNext;
        }

        public string Message { get; private set; }

        public bool CanNext { get; private set; }
    }
}
