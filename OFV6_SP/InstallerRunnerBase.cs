/*
 * Runs the installation steps and reports their failures through a shared BackgroundWorker. The
 * steps find or choose the database instances, check the installed version, back up and copy EULA,
 * resource and application files, and run SQL scripts for each database. Each public step catches
 * its own exceptions, logs them and requests cancellation instead of rethrowing. For an
 * OfvException it also reports a message as progress. The two DatabaseConfig fields are shared
 * state: DetectInstance or SetUpPreRequisites must fill them before DatabaseAlive,
 * ProcessMainScripts or ProcessUtilityScripts read them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NLog;
using OFV6_SP.Exceptions;

using OFV6_SP.Models;
using OFV6_SP.Providers;



namespace OFV6_SP
{
    public class InstallerRunnerBase
    {
        private InstallerHelper _installerHelper;
        private Logger _logger;
        /// <summary>
        /// Supplied by the caller. Failures go out through ReportProgress with percent 0, followed
        /// by CancelAsync. CancelAsync only sets CancellationPending, so a failed step stops the
        /// run only if the caller checks that flag between steps.
        /// </summary>
        private BackgroundWorker _backgroundWorker;
        /// <summary>
        /// These stay null until DetectInstance or SetUpPreRequisites assigns them, and the
        /// database steps pass them on as they are.
        /// </summary>
        private DatabaseConfig mainDatabaseConfig;
        private DatabaseConfig utilityDatabaseConfig;
        
        public InstallerRunnerBase(Logger logger, InstallerHelper installerHelper, BackgroundWorker backgroundWorker)
        {
            // The logger is used before it is stored, so a null logger throws here rather than
            // later.
            logger.Debug(this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
            _backgroundWorker = backgroundWorker;
            _logger = logger;
            _installerHelper = installerHelper;
        }

        public void DetectInstance()
        {

            _logger.Debug(this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name + "      Start of Detect Instance Procedure");
            // The wait cursor covers detection. It is reset to the default on both branches before
            // any dialog or logging, so the prompt shows a normal pointer.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // When an instance is found, fixed configs for the local named instance
                // FLEETVIEWER are used and the user is not prompted.
                if (_installerHelper.SqlHelper.OfvInstanceExists())
                {

                    Cursor.Current = Cursors.Default;
                    _logger.Debug(this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name + "      OFV Instance Detected");

                    // do not show dialog, instance detected is intance installed in ofv location when plugin was installed.
                    // use same instance
                    mainDatabaseConfig = new DatabaseConfig(".\\FLEETVIEWER","SYLELIA_OFV_MAIN");
                    utilityDatabaseConfig = new DatabaseConfig(".\\FLEETVIEWER","SYLELIA_OFV_UTILITY");



                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    _logger.Debug(this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name + "      OFV Instance NOT Detected");
                    // The chosen configs are read after ShowDialog returns and before the using
                    // block disposes the dialog.
                    using (SqlInstance sqlInstanceDialog = new SqlInstance(_installerHelper,_logger))
                    {
                        sqlInstanceDialog.ShowDialog();
                        mainDatabaseConfig = sqlInstanceDialog.MainDatabaseConfig;
                        utilityDatabaseConfig = sqlInstanceDialog.UtilityDatabaseConfig;
                    }

                    // Only the main config is checked. A null main config becomes an OfvException
                    // with a localized message, which the catch below reports and cancels. The
                    // utility config is not checked and may still be null.
                    if (mainDatabaseConfig == null)
                    {
                        throw new OfvException(_installerHelper.GetResource("ofvInstanceNotFound"));
                    }
                    // The wait cursor comes back only on the dialog path. If the exception above
                    // is thrown, the cursor stays at the default.
                    Cursor.Current = Cursors.WaitCursor;
                }

            }
            catch (OfvException ex)
            {
                // The OfvException text reaches the progress handler as a ProgressModel. Other
                // exceptions are only logged before cancelling, so the user sees no message for
                // them.
                _logger.Error(ex, ex.Message);
                _backgroundWorker.ReportProgress(0, new ProgressModel() { Message = ex.Message });
                _backgroundWorker.CancelAsync();
            }
            catch (Exception ex)
            {
                _logger.Error(ex,ex.Message);
                _backgroundWorker.CancelAsync();
            }
        }

        public void SetUpPreRequisites()
        {
            
            try
            {
                // This reads both configs by database name instead of detecting or prompting. If
                // the first call throws, the utility field keeps whatever value it had before.
                mainDatabaseConfig = _installerHelper.GetDatabaseConfig("SYLELIA_OFV_MAIN");
                utilityDatabaseConfig = _installerHelper.GetDatabaseConfig("SYLELIA_OFV_UTILITY");
            }
            catch (OfvException ex)
            {
                _logger.Error(ex, ex.Message);
                _backgroundWorker.ReportProgress(0, new ProgressModel() { Message = ex.Message });
                _backgroundWorker.CancelAsync();
            }
            catch (Exception ex)
            {
                _logger.Error(ex,ex.Message);
                _backgroundWorker.CancelAsync();
            }
        }

        public void CheckExistingInstallation()
        {
            try
            {
                _logger.Info(this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
                String version = _installerHelper.Files.GetFleetviewerVersion();
                // Only the first character of the version string is parsed. "6.2.1" gives 6 and
                // passes, while "4.9" gives 4 and is rejected. A non-digit first character, an
                // empty string or a null version makes Convert or Substring throw. That lands in
                // the general catch, which sends no progress message.
                if (Convert.ToInt32(version.Substring(0, 1)) < 5)
                {
                    throw new OfvException("Invalid Version Number: "+version);
                }
            }
            catch (OfvException ex)
            {
                _logger.Error(ex, ex.Message);
                _backgroundWorker.ReportProgress(0, new ProgressModel() { Message = ex.Message });
                _backgroundWorker.CancelAsync();
            }
            catch (Exception ex)
            {
                _logger.Error(ex,ex.Message);
                _backgroundWorker.CancelAsync();
            }
        }

        public void ProcessEulaFiles(int incrementValue)
        {
            try
            {
                _logger.Info(this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
                String inputLocation = _installerHelper.Files.GetEulaFilesExtractionLocation();
                String backupLocation = _installerHelper.Files.GetBackupLocation();
                // If nothing was extracted to this folder, the step does nothing and does not
                // report it.
                if (Directory.Exists(inputLocation))
                {

                    var files = FileProvider.GetFileNamesInDirectory(inputLocation);
                    String outputLocation = _installerHelper.Files.GetFleetviewerLocation() + "\\EULAS";
                    String backupOutputLocation = backupLocation + "\\EULAS";
                    // Files already in the install folder's EULAS subfolder are backed up into the
                    // backup folder's EULAS subfolder before the copy writes there. The same
                    // incrementValue is passed to both calls.
                    _installerHelper.Files.BackupFiles(files, outputLocation, backupOutputLocation, incrementValue);
                    _installerHelper.Files.CopyFiles(files, inputLocation, outputLocation, incrementValue);
                }
            }
            catch (OfvException ex)
            {
                _logger.Error(ex, ex.Message);
                _backgroundWorker.ReportProgress(0, new ProgressModel() { Message = ex.Message });
                _backgroundWorker.CancelAsync();
            }
            catch (Exception ex)
            {
                _logger.Error(ex,ex.Message);
                _backgroundWorker.CancelAsync();
            }
        }

        public void ProcessResourceFiles()
        {
            try
            {
                _logger.Info(this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
                String inputLocation = _installerHelper.Files.GetResourceFilesExtractionLocation();
                String backupLocation = _installerHelper.Files.GetBackupLocation();
                if (Directory.Exists(inputLocation))
                {
                    
                    // This works on the top-level folders of the extraction location, not on loose
                    // files. No incrementValue is passed here.
                    var folders = FileProvider.GetFolderNamesInDirectory(inputLocation);
                    // An empty extraction folder skips both the backup and the copy.
                    if (folders.Count > 0)
                    {
                        _logger.Info(this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name+ "   LIST OF FOLDERS > 0");
                       // Each folder is backed up from the install location first and then copied
                       // back into it from the extraction location.
                       _installerHelper.Files.BackupFolders(folders, _installerHelper.Files.GetFleetviewerLocation(), backupLocation);
                        
                        _installerHelper.Files.CopyFolders(folders, inputLocation, _installerHelper.Files.GetFleetviewerLocation());
                     }
                }
            }
            catch (OfvException ex)
            {
                _logger.Error(ex, ex.Message);
                _backgroundWorker.ReportProgress(0, new ProgressModel() { Message = ex.Message });
                _backgroundWorker.CancelAsync();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
                _backgroundWorker.CancelAsync();
            }
        }

        public void ProcessAppFiles(String extractLocation, int incrementValue)
        {
            try
            {
                _logger.Info(this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
                String backupLocation = _installerHelper.Files.GetBackupLocation();
                // Unlike the EULA and resource steps, the caller supplies the source folder, and
                // it is not checked with Directory.Exists here.
                var files = FileProvider.GetFileNamesInDirectory(extractLocation);

                // Files with these names are backed up from the install root into the backup root
                // before the extracted copies are written over them.
                _installerHelper.Files.BackupFiles(files, _installerHelper.Files.GetFleetviewerLocation(), backupLocation, incrementValue);
                _installerHelper.Files.CopyFiles(files, extractLocation, _installerHelper.Files.GetFleetviewerLocation(), incrementValue);
            }
            catch (OfvException ex)
            {
                _logger.Error(ex, ex.Message);
                _backgroundWorker.ReportProgress(0, new ProgressModel() { Message = ex.Message });
                _backgroundWorker.CancelAsync();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
                _backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Declared virtual, so a derived runner can replace the connectivity check.
        /// </summary>
        public virtual void DatabaseAlive()
        {

            try
            {
                _logger.Info(this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
                // The main database is checked first. If it throws, the utility database is not
                // checked.
                _installerHelper.Scripts.DatabaseAlive(mainDatabaseConfig);
                _installerHelper.Scripts.DatabaseAlive(utilityDatabaseConfig);

            }
            catch (OfvException ex)
            {
                _logger.Error(ex, ex.Message);
                // The progress message is a fixed localized text, not the exception's own message.
                // Only the log keeps the underlying detail.
                _backgroundWorker.ReportProgress(0, new ProgressModel() { Message = _installerHelper.GetResource("ofvCannotConnectDatabase") });
                _backgroundWorker.CancelAsync();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
                _backgroundWorker.CancelAsync();
            }
        }

        public void ProcessMainScripts(int incrementValue)
        {
            
            try
            {
                _logger.Info(this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
                ProcessScripts(mainDatabaseConfig,incrementValue);
            }
            catch (OfvException ex)
            {
                // Only the message text is logged here, without the exception object, so no stack
                // trace is recorded for script failures.
                _logger.Error(ex.Message);
                _backgroundWorker.ReportProgress(0, new ProgressModel() { Message = ex.Message });
                _backgroundWorker.CancelAsync();
            }
            catch (Exception ex)
            {
                _logger.Error(ex,ex.Message);
                _backgroundWorker.CancelAsync();
            }
        }

        public void ProcessUtilityScripts(int incrementValue)
        {
            
            try
            {
                _logger.Info(this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
                ProcessScripts(utilityDatabaseConfig, incrementValue);
            }
            catch (OfvException ex)
            {
                _logger.Error(ex.Message);
                _backgroundWorker.ReportProgress(0, new ProgressModel() { Message = ex.Message });
                _backgroundWorker.CancelAsync();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
                _backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// This has no try/catch, so any failure propagates to the handlers in ProcessMainScripts
        /// or ProcessUtilityScripts.
        /// </summary>
        private void ProcessScripts(DatabaseConfig databaseConfig, int incrementValue)
        {
            _logger.Info(this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
            // Scripts are read from a subfolder of the script extraction location named by
            // databaseConfig.DatabaseName. This keeps the main and utility scripts apart.
            var files = FileProvider.GetFilesInDirectory(_installerHelper.Files.GetScriptFilesExtractionLocation()+"\\"+databaseConfig.DatabaseName);
            List<DatabaseScript> databaseScripts = new List<DatabaseScript>();
            foreach (var file in files)
            {
                // Each file is paired with the version text parsed from its name. The list keeps
                // the order GetFilesInDirectory returns, and this method does no sorting.
                databaseScripts.Add(new DatabaseScript(file, this.ExtractVersionNumber(file)));
            }
            // The whole batch goes to RunSqlScripts in one call, with the same incrementValue.
            _installerHelper.Scripts.RunSqlScripts(databaseScripts, databaseConfig, incrementValue);
        }


     

        private String ExtractVersionNumber(String fileName)
        {
            _logger.Info(this.GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
            // The search is case-sensitive, and the version is the text after the match with
            // ".sql" removed. For "Update_VERSION6.2.sql", IndexOf gives 7, and Substring(14)
            // gives "6.2.sql", which becomes "6.2".
            int startIndex = fileName.IndexOf("VERSION");
            return fileName.Substring(startIndex + 7).Replace(".sql", "");
        }
    }
}
