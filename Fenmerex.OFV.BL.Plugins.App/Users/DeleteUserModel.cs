/*
 * Lists the users that may be removed and deletes the chosen one. The list is re-read from UsersDP
 * on each call. It drops the built-in administrator and the user named by the current thread's
 * principal, both compared case-insensitively. A selection is checked against that same list, so
 * an excluded user can never become the selected one. DoAction deletes the selected user and then
 * clears the selection, so running it again without a new selection does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin.DTOs;
using Fenmerex.OFV.DA.Plugins.App.Admin;

namespace Fenmerex.OFV.BL.Plugins.App.Users
{
    /// <summary>
    ///     The users that may be removed (neither the built-in administrator nor the logged-in user); removes the chosen one.
    /// </summary>
    public sealed class DeleteUserModel : IDeleteUser
    {
        private readonly UsersDP _users = new UsersDP();
        /// <summary>
        /// Null means nothing is chosen; UserName then reports an empty string.
        /// </summary>
        private UserDTO _selected;

        public string UserName
        {
            get { return _selected == null ? string.Empty : _selected.UserName; }
        }

        public IEnumerable<IUserDTO> GetList()
        {
            return Deletable();
        }

        public IEnumerable<IUserDTO> Filter(string matching)
        {
            return Deletable().Where(user => string.IsNullOrEmpty(matching) || user.UserName.IndexOf(matching, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        }

        public IEnumerable<int> InitialSelection()
        {
            // An empty array when nothing is chosen, otherwise the single chosen id.
            return _selected == null ? new int[0] : new[] { _selected.Id };
        }

        public void SelectItems(IEnumerable<int> selectedIds)
        {
            // Only the first deletable user whose id is in the selection is kept; ids of excluded
            // or unknown users leave the selection null.
            _selected = Deletable().FirstOrDefault(user => selectedIds.Contains(user.Id));
        }

        public void DoAction()
        {
            // Without a selection nothing is deleted.
            if (_selected != null)
            {
                _users.DeleteUser(_selected.Id);
                _selected = null;
            }
        }

        private List<UserDTO> Deletable()
        {
            // With no principal on the thread, no user is excluded as the logged-in one, so only
            // the built-in administrator is left out.
            var current = Thread.CurrentPrincipal == null ? null : Thread.CurrentPrincipal.Identity.Name;
            return _users.GetUsers()
                .Where(user => !AddUserModel.IsBuiltInAdmin(user.UserName) && !string.Equals(user.UserName, current, StringComparison.OrdinalIgnoreCase))
                .ToList();
        }
    }
}
