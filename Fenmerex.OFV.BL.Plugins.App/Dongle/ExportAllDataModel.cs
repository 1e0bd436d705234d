using System;
using System.IO;
using System.Linq;
using System.Threading;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.DA.Plugins.App.Exports;

namespace Fenmerex.OFV.BL.Plugins.App.Dongle
{
    /// <summary>
    ///     When the licence has expired: exports every stored download file (cards, vehicle units, special downloads)
    ///     into a folder, to be imported under a new licence, once the logged-in user has confirmed the request with
    ///     their user name and password.
    /// </summary>
    public sealed class ExportAllDataModel : IExportAllData
    {
        private readonly IUserLoginDP _users;
        private bool _confirmed;

        public ExportAllDataModel(IUserLoginDP users)
        {
            _users = users;
        }

        public string FolderPath { private get; set; }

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
                throw new InvalidOperationException("The export has not been confirmed by the user.");
            }
            var provider = new ExportsDP();
            foreach (var download in provider.GetDownloads(null, null, null, null).Concat(provider.GetDownloads(2, null, null, null)))
            {
                var file = provider.GetDownloadFile(download.Id);
                var name = Path.GetFileName((string)file["FileName"]);
                var path = Path.Combine(FolderPath, name);
                if (File.Exists(path))
                {
                    path = Path.Combine(FolderPath, Path.GetFileNameWithoutExtension(name) + "_" + download.Id + Path.GetExtension(name));
                }
                File.WriteAllBytes(path, (byte[])file["FileData"]);
            }
        }
    }
}
