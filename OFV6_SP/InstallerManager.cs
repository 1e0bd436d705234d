/*
 * Owns one BackgroundWorker, with cancellation and progress reporting on, and one InstallerHelper,
 * and shares both with whichever runner the caller chooses. Each Configure method replaces Runner,
 * but the new runner's constructor also adds its DoWork handler to this same worker. So every
 * runner configured on one manager stays subscribed and runs whenever the worker starts.
 */
using System.CodeDom;
using System.ComponentModel;
using System.Reflection;
using NLog;
using OFV6_SP.Helpers;
using OFV6_SP.Properties;
using OFV6_SP.Providers;

namespace OFV6_SP
{
    public class InstallerManager
    {
        private Logger _logger;

        public BackgroundWorker BackgroundWorker { get; private set; }
        public InstallerHelper Helper { get; private set; }

        public IInstallerRunner Runner { get; set; }

        public InstallerManager(Logger logger)
        {
            _logger = logger;
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            BackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true, WorkerReportsProgress = true };
            Helper = new InstallerHelper(BackgroundWorker, logger);
        }

        public void ConfigureStandardInstall()
        {
            Runner = new InstallerRunnerStandard(BackgroundWorker, _logger, Helper);
        }

        public void ConfigureClientInstall()
        {
            Runner = new InstallerRunnerClient(BackgroundWorker, _logger, Helper);
        }

        public void ConfigureDatabaseInstall()
        {
            Runner = new InstallerRunnerDatabase(BackgroundWorker, _logger, Helper);
        }
    }
}
