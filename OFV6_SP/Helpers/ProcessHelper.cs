/*
 * Finds, closes and starts the programs named by FleetviewerProcess and AutoDownloaderProcess. The
 * running checks and the kills both look processes up by name through Process.GetProcessesByName,
 * so every instance with that name on the machine is counted or killed. Launch paths are built
 * from FileHelper's registry-derived install folder. Launch failures are logged rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using NLog;

namespace OFV6_SP.Helpers
{
    public class ProcessHelper
    {
        private readonly Logger _logger;
        private readonly FileHelper _fileHelper;
        /// <summary>
        /// Process names are given without the .exe extension, as GetProcessesByName expects.
        /// </summary>
        public const string FleetviewerProcess = "Fenmerex.OFV.Host.Application";
        public const string AutoDownloaderProcess = "DRADAVIKAutoDownloadTool";
        public const string NsisProcess = "OFV6_SP_Installer";

        public ProcessHelper(Logger logger, FileHelper fileHelper)
        {
            logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            _logger = logger;
            _fileHelper = fileHelper;
        }

        public bool DradavikProductsRunning()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            // Short-circuits: when a FleetviewerProcess instance is found, the second lookup is
            // skipped.
            return IsFleetviewerRunning() || IsAutoDownloaderRunning();
        }

        public List<string> DradavikProductsRunningList()
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            // Labels are added in a fixed order, FleetviewerProcess first; an empty list means
            // neither program is running.
            var processes = new List<string>();

            if (IsFleetviewerRunning())
            {
                processes.Add("DRADAVIK Fleetviewer");
            }

            if (IsAutoDownloaderRunning())
            {
                processes.Add("DRADAVIK Auto Downloader");
            }

            return processes;
        }

        public void DradavikProductsClose()
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            // Each close kills every instance with its name; when none is running, nothing
            // happens.
            CloseFleetviewer();
            CloseAutoDownloader();
        }

        public void NsisClose()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            KillProcessByName(NsisProcess);
        }

        public void LaunchFleetViewer()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            // The path is the DisplayIcon folder plus the executable name, so it only works while
            // the registry entry exists and the executable sits in that folder.
            LaunchApplicationByName(_fileHelper.GetFleetviewerLocation() + @"\Fenmerex.OFV.Host.Application.exe");
        }

        public void LaunchAutoDownloader()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            LaunchApplicationByName(_fileHelper.GetFleetviewerLocation() + @"\DRADAVIKAutoDownloadTool.exe");
        }

        private bool IsFleetviewerRunning()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            var ofvProcesses = Process.GetProcessesByName(FleetviewerProcess);
            return ofvProcesses.Length > 0;
        }

        private bool IsAutoDownloaderRunning()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            var adtProcesses = Process.GetProcessesByName(AutoDownloaderProcess);
            return adtProcesses.Length > 0;
        }

        private void CloseFleetviewer()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            KillProcessByName(FleetviewerProcess);
        }

        private void CloseAutoDownloader()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            KillProcessByName(AutoDownloaderProcess);
        }

        private void KillProcessByName(string processName)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name + " " + processName);
            var procs = Process.GetProcessesByName(processName);
            foreach (var proc in procs)
            {
                // Kill only requests termination and does not wait, so a process may still be
                // exiting when this method returns.
                proc.Kill();
            }
        }

        private void LaunchApplicationByName(string path)
        {
            _logger.Info(GetType().Name + " " + path);

            try
            {
                // WorkingDirectory is the executable's own folder, so files it opens by relative
                // path resolve there; with UseShellExecute false the file is started directly as a
                // program.
                var process = new Process
                {
                    StartInfo = new ProcessStartInfo(path)
                    {
                        WorkingDirectory = Path.GetDirectoryName(path),
                        ErrorDialog = true,
                        UseShellExecute = false,
                        RedirectStandardOutput = false,
                        RedirectStandardError = false
                    }
                };

                process.Start();
                // Dispose frees only this object's handle; the started program keeps running.
                process.Dispose();
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so callers of LaunchFleetViewer and
                // LaunchAutoDownloader cannot tell whether the start worked.
                _logger.Error(GetType().Name + " failed to launch " + path + ": " + ex);
            }
        }
    }
}
