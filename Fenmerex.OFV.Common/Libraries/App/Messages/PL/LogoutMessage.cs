namespace Fenmerex.OFV.Common.Libraries.App.Messages.PL
{
    public sealed class LogoutMessage
    {
        public LogoutMessage(bool resetDBResolve)
        {
            ResetDBResolve = resetDBResolve;
        }

        /// <summary>
        ///     True when the database connection must be resolved again before the next login.
        /// </summary>
        public bool ResetDBResolve { get; private set; }
    }
}
