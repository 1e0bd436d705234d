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
    ///     Checks a login against the users table. A user who logs in becomes the thread's principal, in the roles named
    ///     by every name of the user's type (the wizards check roles by several names of one type, see UserType).
    /// </summary>
    public sealed class UserLoginModel : IUserLoginDP
    {
        private readonly UsersDP _users = new UsersDP();

        public bool Login(string userName, string password)
        {
            var userType = _users.Login(userName, password);
            if (userType == null)
            {
                return false;
            }
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(userName), RoleNames(userType.Value));
            return true;
        }

        public void UpdateLastLoginForUser(string userName)
        {
            _users.UpdateLastLogin(userName);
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
