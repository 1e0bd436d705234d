/*
 * Carries both password box values, so subscribers can compare the password with its confirmation.
 */
namespace Fenmerex.OFV.Common.Libraries.App.Messages.UI
{
    public sealed class PasswordChangedMessage
    {
        public PasswordChangedMessage(string password, string passwordConfirm)
        {
            Password = password;
            PasswordConfirm = passwordConfirm;
        }

        public string Password { get; private set; }

        public string PasswordConfirm { get; private set; }
    }
}
