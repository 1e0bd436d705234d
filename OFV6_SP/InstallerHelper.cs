/*
 * Builds the helper objects that every installer runner shares and answers the settings questions
 * they all need. The constructor creates the helpers in dependency order and fixes the display
 * culture once, from a language number stored under the product's uninstall registry key. The
 * database server instance comes from an XML file under the common application data folder. The
 * file name and node path for it are read from configuration. When a run ends, the same registry
 * key receives the version string taken from configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NLog;
using OFV6_SP.Helpers;
using OFV6_SP.Models;
using OFV6_SP.Providers;

namespace OFV6_SP
{
    public class InstallerHelper
    {
        /// <summary>
        /// Machine-wide uninstall key: its ChosenLanguage value picks the culture, and its
        /// DisplayVersion value is overwritten by UpdateFleetviewerVersion.
        /// </summary>
        public const string regPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\DRADAVIK Fleet Viewer";

        private BackgroundWorker _backgroundWorker;
        private Logger _logger;

        public CultureInfo CultureInfo { get; private set; }
        public ConfigHelper Config { get; private set; }
        public ProcessHelper Processes { get; private set; }
        public FileHelper Files { get; private set; }
        public ScriptHelper Scripts { get; private set; }
        public VersionHelper VersionHelper { get; private set; }
        public OSHelper OsHelper { get; private set; }
        public SqlHelper SqlHelper { get; private set; }

        /// <summary>
        /// Returns only the configured file name; GetDatabaseInstance adds the common application
        /// data folder in front of it.
        /// </summary>
        public string ConfigLocation()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            return Config.GetConfigSetting("fleetviewerSettings");
        }

        public InstallerHelper(BackgroundWorker backgroundWorker, Logger logger)
        {
            // Logs through the parameter because _logger is not assigned yet.
            logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            _backgroundWorker = backgroundWorker;
            _logger = logger;

            SqlHelper = new SqlHelper();
            Config = new ConfigHelper();
            OsHelper = new OSHelper();
            VersionHelper = new VersionHelper(_logger);
            // Config must exist before Files and Scripts, and Files must exist before Processes,
            // because each is passed to the next constructor.
            Files = new FileHelper(_logger, _backgroundWorker, Config);
            Processes = new ProcessHelper(_logger, Files);
            Scripts = new ScriptHelper(_logger, _backgroundWorker, Config);
            // Runs last because GetCultureInfo uses _logger and Config; the value is never
            // refreshed, so GetResource keeps this culture for the object's lifetime.
            CultureInfo = GetCultureInfo();
        }

        public DatabaseConfig GetDatabaseConfig(string databaseName)
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            return new DatabaseConfig(GetDatabaseInstance(), databaseName);
        }

        private string GetDatabaseInstance()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            string configName = Config.GetConfigSetting("fleetviewerSettings");
            // The two parts are joined with no separator, so the configured name has to begin with
            // one.
            string configPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + configName;

            return XmlProvider.GetNodeValue(Config.GetConfigSetting("serverLocationXmlNode"), XmlProvider.GetDocument(configPath));
        }

        /// <summary>
        /// Returns en-GB when the registry value is missing or not an integer, when the number does
        /// not build a culture (the exception is swallowed), or when validation is on and the name
        /// is not in the supported list.
        /// </summary>
        public CultureInfo GetCultureInfo(bool validateCultureSupported = true)
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            var returnValue = false;
            var returnValueCultureInfo = new CultureInfo("en-GB");
            var cultureInfo = new CultureInfo("en-GB");

            try
            {
                int cultureInt;
                if (Int32.TryParse(RegistryProvider.GetValue(regPath, "ChosenLanguage"), out cultureInt))
                {
                    cultureInfo = new CultureInfo(cultureInt);
                    // returnValue is set only after the culture is built, so an exception leaves
                    // it false and the finally block keeps en-GB.
                    returnValue = !validateCultureSupported || ValidateCultureIsSupported(cultureInfo);
                }
            }
            catch
            {
                // ignored
            }
            finally
            {
                if (returnValue)
                {
                    returnValueCultureInfo = cultureInfo;
                }
            }

            return returnValueCultureInfo;
        }

        public string GetResource(string resourceName)
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            return ResourceProvider.GetString(resourceName, CultureInfo.Name);
        }

        public void UpdateFleetviewerVersion()
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            RegistryProvider.SetValue(regPath, "DisplayVersion", Config.GetConfigSetting("spVersion"));
        }

        private bool ValidateCultureIsSupported(CultureInfo cultureInfo)
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            var supportedLanguages = Config.GetConfigSetting("supportedLanguages");

            if (String.IsNullOrEmpty(supportedLanguages))
            {
                _logger.Error("Supported languages not found in config");
                return false;
            }

            // Example: "en-GB; de-DE" gives en-GB and de-DE after trimming; the match is exact and
            // case-sensitive, so entries must use CultureInfo.Name casing.
            List<string> languages = supportedLanguages.Split(';').Select(p => p.Trim()).ToList();

            return languages.Contains(cultureInfo.Name);
        }
    }
}
