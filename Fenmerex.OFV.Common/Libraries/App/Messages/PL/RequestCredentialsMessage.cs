namespace Fenmerex.OFV.Common.Libraries.App.Messages.PL
{
    public sealed class RequestCredentialsMessage
    {
        /// <summary>
        ///     Filled in by the login view when it handles the message.
        /// </summary>
        public string Username { get; set; }

        public string Password { get; set; }
    }
}
