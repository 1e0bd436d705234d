/*
 * Builds the folder paths that files are extracted into and backed up to, and moves or copies
 * files and folders between them. Extraction paths are configuration values appended to the
 * roaming application-data folder. The installed program's folder and version come from its
 * uninstall registry entry, and the backup folder name is stamped with the current time and the
 * configured spVersion. The file methods report each file they handle to the shared
 * BackgroundWorker, so a progress display can advance by the caller's increment.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using NLog;
using OFV6_SP.Exceptions;
using OFV6_SP.Models;
using OFV6_SP.Providers;

namespace OFV6_SP.Helpers
{
    public class FileHelper
    {
        private readonly Logger _logger;
        private readonly BackgroundWorker _backgroundWorker;
        private readonly ConfigHelper _configHelper;
        /// <summary>
        /// Uninstall registry key of the installed program; GetFleetviewerLocation reads its
        /// DisplayIcon value and GetFleetviewerVersion reads its DisplayVersion value.
        /// </summary>
        public const string regPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\DRADAVIK Fleet Viewer";

        public FileHelper(Logger logger, BackgroundWorker backgroundWorker, ConfigHelper configHelper)
        {
            logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            _logger = logger;
            _backgroundWorker = backgroundWorker;
            _configHelper = configHelper;
        }

        public string GetAppFilesExtractionLocation()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            string path = _configHelper.GetConfigSetting("extractionFolderApp");
            // The config value is appended with no separator, so it must start with one: a value
            // of \App gives <ApplicationData>\App. The other extraction getters follow the same
            // rule, and a missing key throws OfvException from ConfigHelper.
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + path;
        }

        public string GetResourceFilesExtractionLocation()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            string path = _configHelper.GetConfigSetting("extractionFolderResources");
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + path;
        }

        public string Get32BitFilesExtractionLocation()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            string path = _configHelper.GetConfigSetting("extractionFolderBit32");
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + path;
        }

        public string Get64BitFilesExtractionLocation()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            string path = _configHelper.GetConfigSetting("extractionFolderBit64");
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + path;
        }

        public string GetBackupLocation()
        {
            // Mono leaves SystemDirectory empty; the root of the temporary folder is its system root.
            string rootPath = Path.GetPathRoot(Environment.SystemDirectory.Length > 0 ? Environment.SystemDirectory : Path.GetTempPath());
            string name = _configHelper.GetConfigSetting("backupFolderApp") + "_";
            // Local time to the second, so a call in a new second yields a different folder name;
            // a caller that needs one backup folder must keep the returned value rather than call
            // again.
            string timestamp = DateTime.Now.ToString("yyyyMMddHHmmss") + "_";
            string spVersion = _configHelper.GetConfigSetting("spVersion");
            // The result is <system drive root><backupFolderApp>_<yyyyMMddHHmmss>_<spVersion>;
            // with root C:\ it is C:\ followed by the folder name, an underscore, 14 time digits,
            // an underscore and spVersion.
            return rootPath + name + timestamp + spVersion;
        }

        public string GetEulaFilesExtractionLocation()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            string path = _configHelper.GetConfigSetting("extractionFolderEulas");
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + path;
        }

        public string GetScriptFilesExtractionLocation()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            string path = _configHelper.GetConfigSetting("extractionFolderScripts");
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + path;
        }

        public string GetFleetviewerLocation()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            // DisplayIcon holds a file path and only its directory part is returned; ProcessHelper
            // appends executable names to this folder to launch them.
            return Path.GetDirectoryName(RegistryProvider.GetValue(regPath, "DisplayIcon"));
        }

        public string GetFleetviewerVersion()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            return RegistryProvider.GetValue(regPath, "DisplayVersion");
        }

        public void BackupFiles(IEnumerable<string> sourceFiles, string sourceFolder, string destinationFolder, int incrementValue)
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            // CreateDirectory does nothing for a folder that already exists, so repeated calls
            // into the same backup folder do no harm.
            Directory.CreateDirectory(destinationFolder);

            if (!Directory.Exists(destinationFolder))
            {
                throw new OfvException("Backup directory does not exist.");
            }

            foreach (string file in sourceFiles)
            {
                string sourcePath = sourceFolder + @"\" + file;
                string destPath = destinationFolder + @"\" + file;

                // Files missing at the source are skipped, and a file already in the backup is
                // left alone, so a second run never overwrites the first backup copy; neither case
                // reports progress.
                if (File.Exists(sourcePath) && !File.Exists(destPath))
                {
                    _logger.Info("Moving old file " + file + " from " + sourcePath + " to " + destPath);
                    //backup the file
                    File.Move(sourcePath, destPath);

                    if (!File.Exists(destPath))
                    {
                        throw new OfvException("Backup File move failure.");
                    }

                    // One report per moved file, with percentage 0 and the step size carried in
                    // ProgressModel; ReportProgress throws InvalidOperationException unless the
                    // worker has WorkerReportsProgress set.
                    _backgroundWorker.ReportProgress(0, new ProgressModel
                    {
                        Message = sourcePath,
                        AutoIncrement = true,
                        IncrementValue = incrementValue
                    });
                }
            }
        }

        public void BackupFolders(IEnumerable<string> sourceFolders, string rootSourceFolder, string destinationFolder)
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            foreach (var folder in sourceFolders)
            {
                string sourcePath = rootSourceFolder + "\\" + folder;
                string destPath = destinationFolder + "\\" + folder;

                // The destination is created inside the loop, so an empty sourceFolders list
                // creates nothing.
                Directory.CreateDirectory(destinationFolder);

                if (!Directory.Exists(destinationFolder))
                {
                    throw new OfvException("Backup directory does not exist.");
                }

                // Missing source folders are skipped; Directory.Move throws IOException if
                // destPath already exists or lies on another volume. No progress is reported for
                // folders.
                if (Directory.Exists(sourcePath))
                {
                    Directory.Move(sourcePath, destPath);
                }
            }
        }

        public void CopyFolders(IEnumerable<string> sourceFolders, string rootSourceFolder, string destinationFolder)
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            foreach (string folder in sourceFolders)
            {
                string sourceFolder = rootSourceFolder + "\\" + folder;
                // Each named folder is recreated under destinationFolder before its files are
                // copied into it.
                string destinationFolderWithName = destinationFolder + "\\" + folder;

                //Create new folder
                Directory.CreateDirectory(destinationFolderWithName);

                if (!Directory.Exists(destinationFolderWithName))
                {
                    throw new OfvException("Backup directory does not exist.");
                }

                //for each file in the old folder, copy it to the new folder
                foreach (string file in Directory.GetFiles(sourceFolder))
                {
                    // Only top-level files are copied, not subfolders. Directory.GetFiles throws
                    // DirectoryNotFoundException when the source folder is absent, and File.Copy
                    // without overwrite throws IOException if the target file exists.
                    File.Copy(file, Path.Combine(destinationFolderWithName, Path.GetFileName(file)));
                }
            }
        }

        /// <summary>
        /// Creates no folders, so destinationFolder and any subfolder named inside a file entry
        /// must already exist.
        /// </summary>
        public void CopyFiles(IEnumerable<string> sourceFiles, string sourceFolder, string destinationFolder, int incrementValue)
        {
            foreach (string file in sourceFiles)
            {
                string sourcePath = sourceFolder + @"\" + file;
                string destPath = destinationFolder + @"\" + file;

                // Absent source files are skipped silently, with no progress report.
                if (File.Exists(sourcePath))
                {
                    _logger.Info("Copying new file " + file + " from " + sourcePath + " to " + destPath);
                    // File.Copy without overwrite throws IOException when destPath exists, so any
                    // older copy must be moved away first, as BackupFiles does.
                    File.Copy(sourcePath, destPath);

                    if (!File.Exists(destPath))
                    {
                        throw new OfvException("File copy failure.");
                    }

                    // Reports the destination path, whereas BackupFiles reports the source path.
                    _backgroundWorker.ReportProgress(0, new ProgressModel
                    {
                        Message = destPath,
                        AutoIncrement = true,
                        IncrementValue = incrementValue
                    });
                }
            }
        }
    }
}
