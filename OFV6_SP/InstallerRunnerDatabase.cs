/*
 * Runs a database-only install. It detects the instance on the calling thread, then in DoWork
 * checks that the database is reachable and runs the main and utility scripts, passing 12 to each.
 * No files are processed and the registry version is left unchanged. After each step, a set
 * CancellationPending ends the run with e.Cancel.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using NLog;
using OFV6_SP.Helpers;

namespace OFV6_SP
{
    public class InstallerRunnerDatabase : InstallerRunnerBase, IInstallerRunner
    {
        private InstallerHelper _installerHelper;
        private Logger _logger;
        private BackgroundWorker _backgroundWorker;
        private string backupLocation = string.Empty;

        public InstallerRunnerDatabase(BackgroundWorker backgroundWorker, Logger logger, InstallerHelper installerHelper)
            : base(logger, installerHelper, backgroundWorker)
        {
            logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            _backgroundWorker = backgroundWorker;
            _logger = logger;
            _installerHelper = installerHelper;

            _backgroundWorker.DoWork += BackgroundWorker_DoWork;
        }

        public void Begin()
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            // Runs on the caller's thread before the worker starts, so its outcome is already
            // known when RunWorkerAsync is called.
            DetectInstance();
            // RunWorkerAsync clears CancellationPending, so a failed detection is handed on as the argument.
            _backgroundWorker.RunWorkerAsync(_backgroundWorker.CancellationPending);
            Application.UseWaitCursor = false;
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            Application.UseWaitCursor = true;

            // The cast expects the bool that Begin passes, so this handler must be started through
            // Begin; true stops the run before any database call.
            if ((bool)e.Argument)
            {
                e.Cancel = true;
                return;
            }

            DatabaseAlive();
            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name + " Database Is Alive");

            ProcessMainScripts(12);
            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name + " Processed Main Scripts");

            ProcessUtilityScripts(12);
            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name + " Processed Utility Scripts");

            Application.UseWaitCursor = false;
        }
    }
}
