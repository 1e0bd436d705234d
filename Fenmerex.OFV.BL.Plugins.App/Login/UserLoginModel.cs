using System;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.DA.Plugins.App.Admin;

namespace Fenmerex.OFV.BL.Plugins.App.Login
{
    /// <summary>
    ///     Checks a user's name and password against the users table (the login, the wizards' challenges). When the login
    ///     completes, the user becomes the thread's principal, in the roles named by every name of the user's type (the
    ///     wizards check roles by several names of one type, see UserType).
    /// </summary>
    public sealed class UserLoginModel : IUserLoginDP
    {
        private readonly UsersDP _users = new UsersDP();

        public bool Login(string userName, string password)
        {
            return _users.Login(userName, password) != null;
        }

        public void UpdateLastLoginForUser(string userName)
        {
            var user = _users.GetUsers().Single(u => u.UserName.Equals(userName, StringComparison.OrdinalIgnoreCase));
            _users.UpdateLastLogin(user.UserName);
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(user.UserName), RoleNames(user.UserType));
        }

        public string GetAdminPassword()
        {
            return _users.GetAdminPassword();
        }

        internal static string[] RoleNames(UserType userType)
        {
            return Enum.GetNames(typeof(UserType)).Where(name => (UserType)Enum.Parse(typeof(UserType), name) == userType).ToArray();
        }
    }
}
