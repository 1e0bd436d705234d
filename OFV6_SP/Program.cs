/*
 * The installer's start: the licence, the installation type (and on Custom the custom type), the
 * database-backup warning for the modes that touch the databases, then one runner is configured
 * and the progress screen runs it. Any screen left by Cancel ends the installer.
 */
using System;
using System.Windows.Forms;
using NLog;

namespace OFV6_SP
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Logger logger = LogManager.GetCurrentClassLogger();
            var installerManager = new InstallerManager(logger);

            if (ChooseInstallation(installerManager, logger, form => form.ShowDialog()))
            {
                Application.Run(new InstallProgress(installerManager, logger));
            }
        }

        /// <summary>
        /// Shows each choice screen through show and configures the runner once; false when the
        /// user declines the licence, cancels or does not confirm the backup warning.
        /// </summary>
        public static bool ChooseInstallation(InstallerManager installerManager, Logger logger, Action<Form> show)
        {
            var eula = new Eula(installerManager, logger);
            show(eula);
            if (!eula.EulaAccepted)
            {
                return false;
            }

            var installPath = new InstallPath(installerManager, logger);
            show(installPath);
            Enumerations.InstallationType installationType = installPath.InstallationType;

            if (installationType == Enumerations.InstallationType.CustomInstall)
            {
                var installPathCustom = new InstallPathCustom(installerManager, logger);
                show(installPathCustom);
                installationType = installPathCustom.InstallationType;
            }

            if (installationType == Enumerations.InstallationType.CancelInstall)
            {
                return false;
            }

            if (installationType != Enumerations.InstallationType.ClientInstall)
            {
                var backupDatabase = new BackupDatabase(installerManager, logger);
                show(backupDatabase);
                if (!backupDatabase.Confirmed)
                {
                    return false;
                }
            }

            switch (installationType)
            {
                case Enumerations.InstallationType.StandardInstall:
                    installerManager.ConfigureStandardInstall();
                    break;
                case Enumerations.InstallationType.ClientInstall:
                    installerManager.ConfigureClientInstall();
                    break;
                default:
                    installerManager.ConfigureDatabaseInstall();
                    break;
            }
            return true;
        }
    }
}
