/*
 * Installer-feedback contract that IStartupSequence inherits for the first run.
 */
namespace Fenmerex.OFV.BL.Contracts.Plugins.App.InstallerFeedback
{
    public interface IInstallerFeedback
    {
        bool CanPingDRADAVIK();

        void PopulateFullData();

        void PopulatePartialData();
    }
}
