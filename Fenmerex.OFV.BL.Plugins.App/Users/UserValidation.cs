/*
 * Checks a user's entries and stores the first failure as a localized message in ErrorText, or the
 * empty string when all checks pass. Name checks come first: the name must not be blank, and the
 * trimmed name must not equal another stored user's name, ignoring case. The model's Id leaves the
 * user being edited out of that test. Password checks run in a fixed order: present, long enough,
 * matching the confirmation, and not the built-in administrator's name. IsValid only reflects the
 * last validation call.
 */
using System;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin.Validation;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.DA.Plugins.App.Admin;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.BL.Plugins.App.Users
{
    /// <summary>
    ///     A user's name must be given and not be another user's; a password must be given twice alike, be at least four
    ///     characters and not be "admin".
    /// </summary>
    public sealed class UserValidation : IUserValidation
    {
        /// <summary>
        /// A password of 3 characters fails and one of 4 passes; spaces count, since the password
        /// is not trimmed.
        /// </summary>
        private const int MinimumPasswordLength = 4;
        private readonly IAddUser _model;

        public UserValidation(IAddUser model)
        {
            _model = model;
        }

        public string ErrorText { get; private set; }

        public bool IsValid
        {
            // ErrorText starts as null, which IsNullOrEmpty treats like a passed validation.
            get { return string.IsNullOrEmpty(ErrorText); }
        }

        public void ValidateUser(string userName, string password, string passwordConfirm)
        {
            // A name of only spaces counts as missing.
            if (string.IsNullOrWhiteSpace(userName))
            {
                ErrorText = Fleetviewer.PleaseEnteraUsername;
            }
            else if (new UsersDP().GetUsers().Any(user => user.Id != _model.Id && user.UserName.Equals(userName.Trim(), StringComparison.OrdinalIgnoreCase)))
            {
                ErrorText = Fleetviewer.ErrorUsers;
            }
            else
            {
                // The password is checked only after the name passes, so at most one message shows
                // at a time.
                ValidatePassword(password, passwordConfirm);
            }
        }

        /// <summary>
        /// Also callable alone, for example when only a password changes.
        /// </summary>
        public void ValidatePassword(string password, string passwordConfirm)
        {
            if (string.IsNullOrEmpty(password))
            {
                ErrorText = Fleetviewer.PleaseEnteraPassword;
            }
            else if (password.Length < MinimumPasswordLength)
            {
                // Length is checked before the confirmation, so "abc" typed twice reports the
                // length message.
                ErrorText = Fleetviewer.PasswordMustBeAtLeastFour;
            }
            else if (password != passwordConfirm)
            {
                ErrorText = Fleetviewer.ConfirmPassword;
            }
            else if (AddUserModel.IsBuiltInAdmin(password))
            {
                // Compared case-insensitively, so "Admin" is rejected too; being 5 characters, it
                // passes the length check and reaches this test.
                ErrorText = Fleetviewer.YourNewPasswordCannotBeAdmin;
            }
            else
            {
                ErrorText = string.Empty;
            }
        }
    }
}
