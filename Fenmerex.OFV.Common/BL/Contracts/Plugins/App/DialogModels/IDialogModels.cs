/*
 * Dialog model contracts: backup-reminder dates, database server choice, language location choice
 * and the admin password change.
 */
using System;
using System.Collections.Generic;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;

namespace Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels
{
    public interface IBackupReminder
    {
        DateTime GetLastLoginTime();

        DateTime GetNextBackupDate();

        /// <summary>DateTime.MaxValue when there was never a backup.</summary>
        DateTime GetLastBackupDate();
    }

    /// <summary>
    /// The only one here that extends IPerformAction, so it alone carries an auto-advance page's
    /// work.
    /// </summary>
    public interface IDatabaseSelect : IPerformAction
    {
        IList<string> Servers { get; }

        bool StandAlone { get; set; }

        bool CheckServerStandalone();

        bool CheckServerNameIsvalid(string serverName);

        void SaveSelectedServer(string serverName);
    }

    /// <summary>
    /// IStartupSequence combines this, IDatabaseSelect and IAdminPasswordChanged into the first-run
    /// model.
    /// </summary>
    public interface IInternationalSettings
    {
        IList<string> Locations { get; }

        int GetCurrentLanguageIndex(string language);

        void SetSelectedLocation(string location);

        void SaveLangCultureNameToConfigFile(string location);
    }

    public interface IAdminPasswordChanged
    {
        string Password { get; set; }

        bool PasswordChanged(string password);
    }
}
