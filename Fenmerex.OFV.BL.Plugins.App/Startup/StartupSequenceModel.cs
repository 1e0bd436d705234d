/*
 * Drives the first run after installation by joining several models. International settings come
 * from the base class, database selection goes to DatabaseSelectModel, and the administrator
 * password is read and written through UsersDP. Backup frequencies are listed and stored through
 * AdminSettingsDP, and the reminder frequency goes through BackupFrequencyReminderModel. Installer
 * feedback first checks whether the configured vendor URL answers a HEAD request within three
 * seconds, then posts form values to the same URL. Feedback errors never reach the caller: the
 * check returns false on any exception, and sending drops web errors.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Startup;
using Fenmerex.OFV.BL.Plugins.App.Admin;
using Fenmerex.OFV.BL.Plugins.App.Settings;
using Fenmerex.OFV.BL.Plugins.App.Users;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin.DTOs;
using Fenmerex.OFV.DA.Plugins.App.Admin;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.BL.Plugins.App.Startup
{
    /// <summary>
    ///     The first run after an installation: language and database (as the settings models), the built-in
    ///     administrator's new password, the backup-reminder frequency (an upgrade keeps the one already stored), and the
    ///     installation's feedback to the vendor.
    /// </summary>
    public sealed class StartupSequenceModel : InternationalSettingsModel, IStartupSequence, IBackupFrequencyReminder
    {
        /// <summary>
        /// 3000 ms is 3 seconds; it applies only to the HEAD check, while SendFeedback's WebClient
        /// keeps its own default timeout.
        /// </summary>
        private const int FeedbackTimeoutMilliseconds = 3000;

        /// <summary>
        /// Each collaborator is created with this model and lives only as long as it; the models
        /// share no state with each other beyond what their data providers store.
        /// </summary>
        private readonly DatabaseSelectModel _database = new DatabaseSelectModel();
        private readonly UsersDP _users = new UsersDP();
        private readonly AdminSettingsDP _settings = new AdminSettingsDP();
        private readonly BackupFrequencyReminderModel _frequency = new BackupFrequencyReminderModel();

        #region IPerformAction, IDatabaseSelect

        public void DoAction()
        {
            // Only the database choice is applied here; the language handling comes from the
            // inherited settings model.
            _database.DoAction();
        }

        public IList<string> Servers
        {
            get { return _database.Servers; }
        }

        public bool StandAlone
        {
            get { return _database.StandAlone; }
            set { _database.StandAlone = value; }
        }

        public bool CheckServerStandalone()
        {
            return _database.CheckServerStandalone();
        }

        public bool CheckServerNameIsvalid(string serverName)
        {
            return _database.CheckServerNameIsvalid(serverName);
        }

        public void SaveSelectedServer(string serverName)
        {
            _database.SaveSelectedServer(serverName);
        }

        #endregion

        #region IAdminPasswordChanged

        /// <summary>The built-in administrator's password; setting a new one stores it.</summary>
        public string Password
        {
            // Read fresh from the data provider on each get, so it reflects the stored value, not
            // the last one set.
            get { return _users.GetAdminPassword(); }
            set
            {
                // Null or empty input is ignored, so a blank field leaves the stored password as
                // it is instead of erasing it.
                if (!string.IsNullOrEmpty(value))
                {
                    _users.SetAdminPassword(value);
                }
            }
        }

        public bool PasswordChanged(string password)
        {
            // Ordinal comparison with the password stored now: passing the current value returns
            // false, and any other value, including a case change, returns true.
            return password != _users.GetAdminPassword();
        }

        #endregion

        #region ISelectableFilterableDataList<IBackupFrequencyDTO>

        public IEnumerable<IBackupFrequencyDTO> GetList()
        {
            return _settings.GetBackupFrequencies();
        }

        public IEnumerable<IBackupFrequencyDTO> Filter(string matching)
        {
            // A null or empty filter returns every frequency; otherwise the match is a
            // case-insensitive substring of Name, so "ab" matches "xAbc".
            return GetList().Where(f => string.IsNullOrEmpty(matching) || f.Name.IndexOf(matching, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        }

        public IEnumerable<int> InitialSelection()
        {
            // Reloaded from AdminSettingsDP, so the preselected ids are the ones flagged Selected
            // in storage, normally the single frequency stored.
            return _settings.GetBackupFrequencies().Where(f => f.Selected).Select(f => f.Id).ToList();
        }

        public void SelectItems(IEnumerable<int> selectedIds)
        {
            // Only the first selected id counts; an empty selection yields 0, which fails the
            // range check below, so nothing is stored.
            var id = selectedIds.FirstOrDefault();
            // Ids outside 1 to 4 are ignored without error.
            if (id >= 1 && id <= 4)
            {
                _settings.SetBackupFrequency(id);
            }
        }

        public int GetBackUpFrequency()
        {
            // The reminder frequency comes from the reminder model, not from the list
            // AdminSettingsDP returns.
            return _frequency.GetBackUpFrequency();
        }

        public void SelectedOption(string option)
        {
            _frequency.SelectedOption(option);
        }

        #endregion

        #region IInstallerFeedback

        /// <summary>True when the vendor's site answers.</summary>
        public bool CanPingDRADAVIK()
        {
            // Any exception counts as unreachable: a malformed URL, a DNS failure, a timeout or an
            // error status from GetResponse all return false.
            try
            {
                var request = WebRequest.Create(AppConfiguration.Settings.FenmerexElectronicsURL);
                // HEAD asks for headers only, so the check downloads no page body; the using block
                // disposes the response and releases the connection.
                request.Method = "HEAD";
                request.Timeout = FeedbackTimeoutMilliseconds;
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Sends the installation type, language, database server kind and operating system.</summary>
        public void PopulateFullData()
        {
            // Missing registry or configuration values are sent as empty strings; StandAlone is
            // read through the database model, so it shows the choice made earlier in the
            // sequence.
            SendFeedback(new NameValueCollection
            {
                { "InstallationKey", RegistryReadWrite.GetRegistryValue("InstallationKey") ?? string.Empty },
                { "Language", AppConfiguration.Settings.Language ?? string.Empty },
                { "StandAlone", StandAlone.ToString() },
                { "OperatingSystem", Environment.OSVersion.VersionString }
            });
        }

        /// <summary>Sends the installation type only.</summary>
        public void PopulatePartialData()
        {
            SendFeedback(new NameValueCollection { { "InstallationKey", RegistryReadWrite.GetRegistryValue("InstallationKey") ?? string.Empty } });
        }

        private static void SendFeedback(NameValueCollection data)
        {
            // Only WebException is caught; other exceptions, such as a null URL passed to
            // UploadValues, still reach the caller.
            try
            {
                using (var client = new WebClient())
                {
                    // UploadValues posts the collection as form fields to the same URL that the
                    // reachability check uses.
                    client.UploadValues(AppConfiguration.Settings.FenmerexElectronicsURL, data);
                }
            }
            catch (WebException)
            {
                // feedback is optional: an unreachable vendor leaves the installation as it is
            }
        }

        #endregion
    }
}
