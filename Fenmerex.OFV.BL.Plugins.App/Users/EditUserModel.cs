/*
 * Lets one existing user be chosen from the full list, including the built-in administrator, and
 * edited. The stored details are copied into the inherited fields, and the inherited Save writes
 * them back. Setting OriginalName on load is what lets Save keep the administrator's name and
 * type. A selection that matches no user resets the model to the empty new-user state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin.DTOs;

namespace Fenmerex.OFV.BL.Plugins.App.Users
{
    /// <summary>The users to choose from; the chosen one's details are edited and saved.</summary>
    public sealed class EditUserModel : AddUserModel, IEditUser
    {
        public IEnumerable<IUserDTO> GetList()
        {
            // Unlike the delete list, nothing is excluded here.
            return Users.GetUsers();
        }

        public IEnumerable<IUserDTO> Filter(string matching)
        {
            return GetList().Where(user => string.IsNullOrEmpty(matching) || user.UserName.IndexOf(matching, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        }

        public IEnumerable<int> InitialSelection()
        {
            // Id -1 is the reset state, so nothing is preselected until a user has been loaded.
            return Id == -1 ? new int[0] : new[] { Id };
        }

        public void SelectItems(IEnumerable<int> selectedIds)
        {
            // Only the first stored user whose id is in the selection is loaded.
            var user = Users.GetUsers().FirstOrDefault(u => selectedIds.Contains(u.Id));
            if (user == null)
            {
                ResetUser();
                return;
            }
            Id = user.Id;
            // OriginalName holds the stored name even if UserName is later typed over; Save relies
            // on that.
            OriginalName = UserName = user.UserName;
            Password = user.Password;
            UserType = user.UserType;
        }
    }
}
