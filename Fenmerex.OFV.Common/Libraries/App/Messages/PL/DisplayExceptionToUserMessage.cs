/*
 * Carries an exception's details as plain strings and a number rather than the exception object,
 * all fixed in the constructor. Handled is the only writable member, so a subscriber can mark the
 * same message instance it received.
 */
namespace Fenmerex.OFV.Common.Libraries.App.Messages.PL
{
    public sealed class DisplayExceptionToUserMessage
    {
        public DisplayExceptionToUserMessage(string message, string stackTrace, int hResult, string helpUrl)
        {
            Message = message;
            StackTrace = stackTrace;
            HResult = hResult;
            HelpUrl = helpUrl;
        }

        public string Message { get; private set; }

        public string StackTrace { get; private set; }

        public int HResult { get; private set; }

        public string HelpUrl { get; private set; }

        /// <summary>
        ///     Set by the handler that has shown the exception.
        /// </summary>
        public bool Handled { get; set; }
    }
}
