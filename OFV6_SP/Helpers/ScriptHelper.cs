/*
 * Applies SQL scripts to a database by running the sqlcmd tool once per script, and tests whether
 * the database can be reached. RunSqlScripts goes through the scripts in list order. After each
 * one, VersionHelper reads the stored version and must find that script's DatabaseVersion;
 * otherwise an OfvException stops the run and later scripts are not applied. DatabaseAlive only
 * opens a connection to test reachability.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using NLog;
using OFV6_SP.Exceptions;
using OFV6_SP.Models;

namespace OFV6_SP.Helpers
{
    public class ScriptHelper
    {
        private readonly Logger _logger;
        private readonly BackgroundWorker _backgroundWorker;
        private readonly ConfigHelper _configHelper;

        public ScriptHelper(Logger logger, BackgroundWorker backgroundworker, ConfigHelper configHelper)
        {
            logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            _logger = logger;
            _backgroundWorker = backgroundworker;
            _configHelper = configHelper;
        }

        public void RunSqlScripts(List<DatabaseScript> databaseScripts, DatabaseConfig databaseConfig, int incrementValue)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            VersionHelper versionHelper = new VersionHelper(_logger);
            foreach (DatabaseScript script in databaseScripts)
            {
                try
                {
                    RunScript(script.ScriptPath, databaseConfig);
                    // sqlcmd's exit code is not read, so whether a script took effect is judged by
                    // this version check.
                    versionHelper.ValidateDatabaseVersion(databaseConfig, script.DatabaseVersion);
                    // Progress is reported only after the version check passes.
                    _backgroundWorker.ReportProgress(0, new ProgressModel
                    {
                        Message = script.ScriptPath,
                        AutoIncrement = true,
                        IncrementValue = incrementValue
                    });
                }
                catch (OfvException)
                {
                    throw;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        private void RunScript(string filePath, DatabaseConfig databaseConfig)
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            // Each value is quoted so that spaces or quotes in the server, user, password,
            // database or path stay one argument: -S server, -U user, -P password, -d database, -i
            // script file.
            var args = "-S " + QuoteArgument(databaseConfig.InstanceName) + " -U " + QuoteArgument(databaseConfig.UserName) + " -P " + QuoteArgument(databaseConfig.Password) + " -d " + QuoteArgument(databaseConfig.DatabaseName) + " -i " + QuoteArgument(filePath);

            using (var proc = new Process())
            {
                var psi = new ProcessStartInfo();
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                psi.FileName = "sqlcmd.exe";
                psi.Arguments = args;
                proc.StartInfo = psi;
                proc.Start();
                // WaitForExit blocks until sqlcmd ends, so the scripts run one at a time and in
                // order.
                proc.WaitForExit();
            }
        }

        private static string QuoteArgument(string value)
        {
            if (value == null)
            {
                return "\"\"";
            }

            // Following Windows command-line parsing, backslashes right before a quote are doubled
            // and the quote is escaped: ab"c becomes ab\"c, and x\"y becomes x\\\"y.
            var escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so they do not escape the closing quote: C:\dir\
            // becomes "C:\dir\\".
            escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return "\"" + escaped + "\"";
        }

        public void DatabaseAlive(DatabaseConfig databaseConfig)
        {
            _logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            // The Connect Timeout of 5 seconds limits how long an unreachable server delays the
            // check.
            var connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};Connect Timeout={4};", databaseConfig.InstanceName, databaseConfig.DatabaseName, databaseConfig.UserName, databaseConfig.Password, 5);

            using (var sqlConnection = new SqlConnection(connectionString))
            {
                try
                {
                    sqlConnection.Open();
                }
                catch
                {
                    // Any failure to open is replaced by this message; the details of the
                    // underlying exception are not kept.
                    throw new OfvException("Cannot Connect to Database");
                }
            }
        }
    }
}
