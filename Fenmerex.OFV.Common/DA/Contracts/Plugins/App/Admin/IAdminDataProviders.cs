using System;

namespace Fenmerex.OFV.DA.Contracts.Plugins.App.Admin
{
    /// <summary>The users' logins.</summary>
    public interface IUserLoginDP
    {
        bool Login(string userName, string password);
        void UpdateLastLoginForUser(string userName);
        string GetAdminPassword();
    }

    /// <summary>The download-reminder report's limits, formatted: card green/amber, VU green/amber.</summary>
    public interface IBackupReminderDP
    {
        Tuple<string, string, string, string> GetReminderReportSettingsFormatted();
    }
}
