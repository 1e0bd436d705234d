/*
 * Holds one user's name, password and type for adding or editing, with Id -1 meaning a new user.
 * ResetUser puts the fields back to that empty, limited-user state and runs at construction. Save
 * writes through UsersDP. OriginalName is the name loaded for an existing user (EditUserModel
 * fills it), and it decides whether the built-in administrator's name and Admin type are kept.
 * IsBuiltInAdmin is the shared, case-insensitive test that the delete and validation code also
 * use.
 */
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.DA.Plugins.App.Admin;

namespace Fenmerex.OFV.BL.Plugins.App.Users
{
    /// <summary>
    ///     A user being added (Id -1) or changed; Save stores it. The built-in administrator keeps its name and type.
    /// </summary>
    public class AddUserModel : IAddUser
    {
        internal const string BuiltInAdmin = "admin";

        protected readonly UsersDP Users = new UsersDP();
        /// <summary>
        /// Empty for a new user; the edit subclass sets it to the stored name so a rename cannot
        /// hide which record is the built-in administrator.
        /// </summary>
        protected string OriginalName;

        public AddUserModel()
        {
            ResetUser();
        }

        public int Id { get; protected set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public UserType UserType { get; set; }

        public void ResetUser()
        {
            Id = -1;
            OriginalName = UserName = Password = string.Empty;
            UserType = UserType.Limited;
        }

        public void Save(IAddUser user)
        {
            // Only this instance's OriginalName is consulted, while the id, name, password and
            // type come from the argument, so the argument and this model must describe the same
            // user.
            var builtIn = user.Id != -1 && IsBuiltInAdmin(OriginalName);
            // For the built-in administrator the typed name and type are replaced by the stored
            // name and Admin; other names are trimmed first, so " bob " is stored as "bob".
            Users.SaveUser(user.Id, builtIn ? OriginalName : user.UserName.Trim(), user.Password, builtIn ? UserType.Admin : user.UserType);
        }

        internal static bool IsBuiltInAdmin(string userName)
        {
            // Case-insensitive, so "Admin" and "ADMIN" match too.
            return string.Equals(userName, BuiltInAdmin, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
