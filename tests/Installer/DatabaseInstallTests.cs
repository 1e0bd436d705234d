/*
 * Runs InstallerManager's Standard and Database installs against a SQL Server on the local machine
 * and checks the outcome. It checks the status text, the error text, DatabaseVersion in both
 * databases and the uninstall registry entry. The constructor finds the repository root, reads the
 * server port, puts the stubs folder first on PATH and writes the settings file with the server
 * location. It then resets both databases to version 6.0 and writes an update script that sets
 * 6.1. InstallRunTests.RunProgress runs a configured manager and returns the final status in Item1
 * and the log text in Item2.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using NLog;
using OFV6_SP;
using Xunit;

namespace OFV.Tests.Installer
{
    /// <summary>
    /// The database steps of the Standard and Database installations, run against the SQL Server
    /// stand-in (stubs/SqlServer, started by .ci/run) with sqlcmd's stand-in on the PATH.
    /// </summary>
    public class DatabaseInstallTests : IDisposable
    {
        private const string SqlKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server";
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly InstallRunTests _files = new InstallRunTests();
        private readonly string _server;
        private readonly string _settingsFile;

        public DatabaseInstallTests()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until OFV.sln is found. If it is never found,
            // GetDirectoryName of the root gives null and Path.Combine throws.
            while (!File.Exists(Path.Combine(repo, "OFV.sln")))
            {
                repo = Path.GetDirectoryName(repo);
            }
            string stubs = Path.Combine(repo, "stubs");
            int port = int.Parse(Regex.Match(File.ReadAllText(Path.Combine(stubs, "SqlServer", "settings.json")), @"""Port""\s*:\s*(\d+)").Groups[1].Value);
            _server = "127.0.0.1," + port;
            // xUnit builds a new instance for each test, so this check keeps the stubs folder from
            // being prepended more than once. The separator is ':'.
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(stubs))
            {
                Environment.SetEnvironmentVariable("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            }
            _settingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Fenmerex", "OFV", "Fenmerex.OFV.Settings.xml");
            WriteServerLocation(_server);
            // Every test starts from 6.0 in both databases, with a script that moves each to 6.1.
            foreach (var database in new[] { "SYLELIA_OFV_MAIN", "SYLELIA_OFV_UTILITY" })
            {
                Execute(database, "UPDATE tblDatabaseVersion SET DatabaseVersion = '6.0'");
                WriteScript(database, "01_update_VERSION6.1.sql", "UPDATE tblDatabaseVersion SET DatabaseVersion = '6.1'\nGO\n");
            }
        }

        public void Dispose()
        {
            _files.Dispose();
            File.Delete(_settingsFile);
        }

        private void WriteServerLocation(string server)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_settingsFile));
            // The installer reads ServerLocation from this file. The value is inserted into the
            // XML as given.
            File.WriteAllText(_settingsFile, "<Configuration><Settings><add key=\"ServerLocation\" value=\"" + server + "\" /></Settings></Configuration>");
        }

        private static void WriteScript(string database, string name, string text)
        {
            // Scripts go under XDG_CONFIG_HOME/OFV6_SP/Scripts/<database>. If that variable is
            // unset, Path.Combine throws.
            string folder = Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "OFV6_SP", "Scripts", database);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, name), text);
        }

        private object Execute(string database, string sql)
        {
            // Connects to the named database with a fixed SQL login. ExecuteScalar returns the
            // first column of the first row, or null for statements such as UPDATE.
            using (var connection = new SqlConnection("Data Source=" + _server + ";Initial Catalog=" + database + ";User Id=OFVInstaller;Password=OFVInstaller;"))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        private string Version(string database)
        {
            return (string)Execute(database, "SELECT DatabaseVersion FROM tblDatabaseVersion");
        }

        [Fact]
        public void StandardInstallUpdatesBothDatabases()
        {
            var manager = new InstallerManager(Logger);
            manager.ConfigureStandardInstall();

            var result = InstallRunTests.RunProgress(manager);

            Assert.Equal("The installation has finished.", result.Item1);
            Assert.Equal("6.1", Version("SYLELIA_OFV_MAIN"));
            Assert.Equal("6.1", Version("SYLELIA_OFV_UTILITY"));
            // The install also sets the uninstall entry's DisplayVersion to 6.1.
            Assert.Equal("6.1", Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\DRADAVIK Fleet Viewer", "DisplayVersion", null));
        }

        [Fact]
        public void ErrorsStopTheInstallation()
        {
            // The UTILITY script now sets 6.0.9, so the version check after it fails. MAIN still
            // reaches 6.1, as the next assertions show.
            WriteScript("SYLELIA_OFV_UTILITY", "01_update_VERSION6.1.sql", "UPDATE tblDatabaseVersion SET DatabaseVersion = '6.0.9'\nGO\n");
            var manager = new InstallerManager(Logger);
            manager.ConfigureStandardInstall();
            var wrongVersion = InstallRunTests.RunProgress(manager);
            Assert.Equal("The installation was stopped.", wrongVersion.Item1);
            Assert.Contains("Error: Invalid Database Version : 6.0.9   Expected Database Version: 6.1", wrongVersion.Item2);
            Assert.Equal("6.1", Version("SYLELIA_OFV_MAIN"));

            // Nothing answers on port 1, so the next run cannot connect.
            WriteServerLocation("127.0.0.1,1");
            manager = new InstallerManager(Logger);
            manager.ConfigureStandardInstall();
            var noServer = InstallRunTests.RunProgress(manager);
            Assert.Equal("The installation was stopped.", noServer.Item1);
            Assert.Contains("Error: Cannot connect to the database.", noServer.Item2);
        }

        [Fact]
        public void DatabaseInstallFindsTheLocalInstanceOrAsks()
        {
            // With a FLEETVIEWER instance listed, the Database install runs without asking for a
            // server.
            Registry.SetValue(SqlKey, "InstalledInstances", new[] { "FLEETVIEWER" });
            var manager = new InstallerManager(Logger);
            manager.ConfigureDatabaseInstall();
            Assert.Equal("The installation has finished.", InstallRunTests.RunProgress(manager).Item1);
            Assert.Equal("6.1", Version("SYLELIA_OFV_UTILITY"));

            // An SQLEXPRESS-only list makes the install show the SqlInstance dialog. MAIN goes
            // back to 6.0 so this run has to update it again.
            Registry.SetValue(SqlKey, "InstalledInstances", new[] { "SQLEXPRESS" });
            Execute("SYLELIA_OFV_MAIN", "UPDATE tblDatabaseVersion SET DatabaseVersion = '6.0'");
            bool asked = false;
            var timer = new Timer { Interval = 200 };
            // Every 200 ms, checks for a visible SqlInstance form. The first time one appears, it
            // types the server into it and presses OK; asked makes sure that happens once.
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<SqlInstance>().FirstOrDefault();
                if (dialog != null && dialog.Visible && !asked)
                {
                    asked = true;
                    dialog.Controls.Find("txtServerLocation", true)[0].Text = _server;
                    StartSequenceTests.Click(dialog, "butOK");
                }
            };
            timer.Start();
            manager = new InstallerManager(Logger);
            manager.ConfigureDatabaseInstall();
            var asking = InstallRunTests.RunProgress(manager);
            timer.Dispose();

            Assert.Equal("The installation has finished.", asking.Item1);
            Assert.True(asked);
            Assert.Equal("6.1", Version("SYLELIA_OFV_MAIN"));
        }
    }
}
