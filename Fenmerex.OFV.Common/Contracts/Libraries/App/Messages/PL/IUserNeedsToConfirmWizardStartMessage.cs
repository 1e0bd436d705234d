namespace Fenmerex.OFV.Common.Contracts.Libraries.App.Messages.PL
{
    /// <summary>
    ///     Published by a wizard that asks the user to confirm before it starts (resolved with the ctor parameter "message").
    /// </summary>
    public interface IUserNeedsToConfirmWizardStartMessage
    {
        string Message { get; }
    }
}
