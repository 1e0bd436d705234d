namespace Fenmerex.OFV.BL.Contracts.Plugins.App.Admin.Validation
{
    /// <summary>
    ///     Checks a user's name and password (twice); IsValid and ErrorText give the result of the last check.
    /// </summary>
    public interface IUserValidation
    {
        void ValidateUser(string userName, string password, string passwordConfirm);

        void ValidatePassword(string password, string passwordConfirm);

        string ErrorText { get; }

        bool IsValid { get; }
    }
}
