/*
 * Runs a client install on the shared BackgroundWorker. It checks for an existing installation and
 * processes the common app files, then the files for the machine's bitness, then the EULA and
 * resource files. Last, it writes the new version to the registry. The steps come from
 * InstallerRunnerBase; the numbers passed here (2 for app files, 3 for EULA files) are defined
 * there. After each step, a set CancellationPending ends the run with e.Cancel, so no later step
 * runs.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using NLog;
using OFV6_SP.Helpers;
using OFV6_SP.Providers;

namespace OFV6_SP
{
    public class InstallerRunnerClient : InstallerRunnerBase, IInstallerRunner
    {
        private InstallerHelper _installerHelper;
        private Logger _logger;
        private BackgroundWorker _backgroundWorker;
        private string backupLocation = string.Empty;

        public InstallerRunnerClient(BackgroundWorker backgroundWorker, Logger logger, InstallerHelper installerHelper)
            : base(logger, installerHelper, backgroundWorker)
        {
            logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            _backgroundWorker = backgroundWorker;
            _logger = logger;
            _installerHelper = installerHelper;

            // Adds this handler to a worker that other runners from the same manager may already
            // be subscribed to.
            _backgroundWorker.DoWork += BackgroundWorker_DoWork;
        }

        public void Begin()
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            // RunWorkerAsync returns at once and raises DoWork on a thread-pool thread; it throws
            // InvalidOperationException if the worker is already busy.
            _backgroundWorker.RunWorkerAsync();
            Application.UseWaitCursor = false;
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            Application.UseWaitCursor = true;

            CheckExistingInstallation();
            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name + " Valid Installation");

            ProcessAppFiles(_installerHelper.Files.GetAppFilesExtractionLocation(), 2);
            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name + " Processed App Files");


            // Only one bitness folder is processed; any value other than Bit_32 selects the 64-bit
            // folder.
            if (_installerHelper.OsHelper.GetComputerBitness() == OSHelper.ComputerBitness.Bit_32)
            {
                ProcessAppFiles(_installerHelper.Files.Get32BitFilesExtractionLocation(), 2);
            }
            else
            {
                ProcessAppFiles(_installerHelper.Files.Get64BitFilesExtractionLocation(), 2);
            }

            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name + " Processed 32/64 bit Files");

            ProcessEulaFiles(3);
            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name + " Processed Eula Files");

            ProcessResourceFiles();
            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name + " Processed Resource Files");

            // Reached only when no step requested cancellation, so the registry version changes
            // only after every file step has finished.
            _installerHelper.UpdateFleetviewerVersion();
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name + " Updated the registry with the new version");

            Application.UseWaitCursor = false;
        }
    }
}
