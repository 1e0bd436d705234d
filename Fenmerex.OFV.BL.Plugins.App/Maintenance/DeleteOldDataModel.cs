using System;
using System.Threading;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Maintenance;

namespace Fenmerex.OFV.BL.Plugins.App.Maintenance
{
    /// <summary>
    ///     Deletes the data older than its minimum age (13, 25 or 60 months before today), once the logged-in user has
    ///     confirmed the request with their user name and password.
    /// </summary>
    public sealed class DeleteOldDataModel : IDeleteOldData
    {
        private readonly MinimumAge _minimumAge;
        private readonly IMaintenanceDP _provider;
        private readonly IUserLoginDP _users;
        private bool _confirmed;

        public DeleteOldDataModel(MinimumAge minimumAge, IMaintenanceDP provider, IUserLoginDP users)
        {
            _minimumAge = minimumAge;
            _provider = provider;
            _users = users;
        }

        /// <summary>True for the logged-in user's own name and password.</summary>
        public bool IsValidUser(string userName, string password)
        {
            _confirmed = !string.IsNullOrEmpty(userName)
                && string.Equals(userName.Trim(), Thread.CurrentPrincipal.Identity.Name, StringComparison.OrdinalIgnoreCase)
                && _users.Login(userName.Trim(), password ?? string.Empty);
            return _confirmed;
        }

        public void DoAction()
        {
            if (!_confirmed)
            {
                throw new InvalidOperationException("The deletion has not been confirmed by the user.");
            }
            _provider.DeleteDataOlderThan(DateTime.Today.AddMonths(-(int)_minimumAge));
        }
    }
}
