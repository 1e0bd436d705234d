/*
 * Wraps the user-table stored procedures of the main database: a login check that returns the
 * user's type, last-login stamps, the built-in administrator's password, and listing, saving and
 * deleting users. Every method names one procedure, adds its parameters and then reads rows or
 * executes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataAccess;
using Fenmerex.OFV.DA.Libraries.App.DataProviderBase.DataModel;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.DA.Plugins.App.Admin
{
    /// <summary>
    ///     The users table: logins, the users' list, add / change / remove, the built-in administrator's password.
    /// </summary>
    public sealed class UsersDP : DataProviderBase
    {
        public UsersDP()
            : base(new SqlServerAccess(AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName))
        {
        }

        /// <summary>The user's type when the name and password match a user, else null.</summary>
        public UserType? Login(string userName, string password)
        {
            // A null name or password is sent as an empty string, so the procedure always receives
            // both parameters.
            var rows = UseStoredProcedure("Users.usp_User_Login")
                .WithParameterAndValue("@userName", userName ?? string.Empty)
                .WithParameterAndValue("@password", password ?? string.Empty)
                .GetData().Rows;
            // An empty result means no match and gives null; otherwise only the first row's
            // UserType is read, so a match with UserType 1 returns (UserType)1.
            return rows.Count == 0 ? (UserType?)null : (UserType)Convert.ToInt32(rows[0]["UserType"]);
        }

        public void UpdateLastLogin(string userName)
        {
            UseStoredProcedure("Users.usp_User_UpdateLastLogin").WithParameterAndValue("@userName", userName).Execute();
        }

        /// <summary>The last login of any user; DateTime.MinValue before the first.</summary>
        public DateTime GetLastLogin()
        {
            // Rows[0] is read without a count check, so the procedure must return a row even when
            // no one has logged in; then only the value is NULL.
            var value = UseStoredProcedure("Users.usp_LastLogin_Select").GetData().Rows[0]["LastLogin"];
            return value is DBNull ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        public string GetAdminPassword()
        {
            var rows = UseStoredProcedure("Users.usp_AdminPassword_Select").GetData().Rows;
            // With no row the result is an empty string, not null.
            return rows.Count == 0 ? string.Empty : (string)rows[0]["Password"];
        }

        public void SetAdminPassword(string password)
        {
            UseStoredProcedure("Users.usp_AdminPassword_Update").WithParameterAndValue("@password", password).Execute();
        }

        public IList<UserDTO> GetUsers()
        {
            return UseStoredProcedure("Users.usp_Users_Select").GetData().Rows.Cast<DataRow>().Select(row => new UserDTO(row)).ToList();
        }

        /// <summary>Adds the user when id is -1, else changes the user with this id.</summary>
        public void SaveUser(int id, string userName, string password, UserType userType)
        {
            // The procedure is chosen here and its parameters are added by separate calls on this
            // provider, so the pending command stays on the object until Execute. Id 5 runs the
            // update with @userID 5; id -1 runs the insert without it.
            UseStoredProcedure(id == -1 ? "Users.usp_User_Insert" : "Users.usp_User_Update");
            if (id != -1)
            {
                WithParameterAndValue("@userID", id);
            }
            WithParameterAndValue("@userName", userName).WithParameterAndValue("@password", password).WithParameterAndValue("@userType", (int)userType).Execute();
        }

        public void DeleteUser(int id)
        {
            UseStoredProcedure("Users.usp_User_Delete").WithParameterAndValue("@userID", id).Execute();
        }
    }
}
