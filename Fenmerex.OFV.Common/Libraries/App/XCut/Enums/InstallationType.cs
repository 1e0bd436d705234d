namespace Fenmerex.OFV.Common.Libraries.App.XCut.Enums
{
    /// <summary>
    ///     How the client was installed (registry value InstallationKey), which decides the first-run wizard.
    /// </summary>
    public enum InstallationType
    {
        Standalone,
        LocalUpgradeBackupExists,
        LocalUpgradeBackupDoesNotExist,
        UpgradeDBExistsDBVersionMatchApp,
        UpgradeDBExistsDBVersionNotMatchApp,
        UninstallReinstallOverride,
        UninstallReinstallNotOverride
    }
}
