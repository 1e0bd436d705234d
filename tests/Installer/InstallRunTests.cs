/*
 * Builds a fresh folder under the temp path for each test. The folder holds a new payload and an
 * already installed product, and the uninstall key gets values naming that product, version 5.2
 * and a chosen language. InstallerManager is then run through the real InstallProgress form.
 * RunProgress shows the form and pumps Windows messages until its Close button enables, then
 * returns the status label and output box texts. The tests check the replaced files, the registry
 * version, the backup folder, language selection and the handling of running processes. Dispose
 * removes the test folder and every OFVBackup_ folder, so one run leaves nothing for the next.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using NLog;
using OFV6_SP;
using Xunit;

namespace OFV.Tests.Installer
{
    /// <summary>
    /// Runs whole installations through the progress screen on a payload, an installed product and
    /// registry keys made here, against the SQL Server stand-in for the database steps.
    /// </summary>
    public class InstallRunTests : IDisposable
    {
        /// <summary>
        /// Full registry path with the hive, as Registry.SetValue and GetValue require; the tests
        /// rely on the installer finding the installed folder, version and language under this key.
        /// </summary>
        private const string UninstallKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\DRADAVIK Fleet Viewer";
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own uniquely named
        /// folder and never sees another test's files.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "ofv-install-" + Guid.NewGuid().ToString("N"));
        private readonly string _payload;
        private readonly string _installed;

        public InstallRunTests()
        {
            // XDG_CONFIG_HOME is pointed at the per-test folder before any of the registry writes
            // below.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _root);
            _payload = Path.Combine(_root, "OFV6_SP");
            _installed = Path.Combine(_root, "installed");
            // The installed side holds an old app, an old licence and an old language file; the
            // client-install test expects each to be replaced and old.txt to be gone.
            Write(_installed, "Fenmerex.OFV.Host.Application.exe", "old app");
            Write(Path.Combine(_installed, "EULAS"), "OFV_EULA_en-GB.rtf", "old licence");
            Write(Path.Combine(_installed, "Languages"), "old.txt", "old");
            // The payload keeps native files apart in Bit32 and Bit64 and keeps languages under
            // Resources; the install is expected to copy the matching bitness into the installed
            // root and the languages into Languages.
            Write(Path.Combine(_payload, "App"), "Fenmerex.OFV.Host.Application.exe", "new app");
            Write(Path.Combine(_payload, "Bit32"), "native.dll", "32");
            Write(Path.Combine(_payload, "Bit64"), "native.dll", "64");
            Write(Path.Combine(_payload, "EULAS"), "OFV_EULA_en-GB.rtf", @"{\rtf1 licence}");
            Write(Path.Combine(_payload, "Resources", "Languages"), "new.txt", "new");
            // DisplayIcon names the installed exe, and its folder is where the tests expect the
            // new files to land.
            Registry.SetValue(UninstallKey, "DisplayIcon", Path.Combine(_installed, "Fenmerex.OFV.Host.Application.exe"));
            // 5.2 is accepted by the version check; AnOldVersionStopsTheInstallation overwrites it
            // with 4.9 to make the run stop.
            Registry.SetValue(UninstallKey, "DisplayVersion", "5.2");
            Registry.SetValue(UninstallKey, "ChosenLanguage", "2057");
        }

        public void Dispose()
        {
            // The backup folders are made at the root of the drive holding the temp path, not
            // under _root, so they need their own recursive sweep.
            Directory.Delete(_root, true);
            foreach (var backup in Directory.GetDirectories(Path.GetPathRoot(Path.GetTempPath()), "OFVBackup_*"))
            {
                Directory.Delete(backup, true);
            }
        }

        /// <summary>
        /// Creates the whole folder chain as needed and overwrites any file already there.
        /// </summary>
        private static void Write(string folder, string name, string text)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, name), text);
        }

        /// <summary>
        /// Shows the progress screen, which starts the runner, and pumps messages until Close is
        /// offered; gives the status and output texts.
        /// </summary>
        internal static Tuple<string, string> RunProgress(InstallerManager manager)
        {
            // The using block disposes the form on return, even when the assertion below throws.
            using (var form = new InstallProgress(manager, Logger))
            {
                form.Show();
                // Find searches child controls recursively; indexing [0] throws if no control has
                // that name.
                var close = form.Controls.Find("butClose", true)[0];
                var watch = Stopwatch.StartNew();
                // Application.DoEvents runs the form's queued work and UI updates on this thread;
                // after 60 seconds the loop gives up, and the assertion then fails with a message
                // instead of hanging.
                while (!close.Enabled && watch.Elapsed < TimeSpan.FromSeconds(60))
                {
                    Application.DoEvents();
                }
                Assert.True(close.Enabled, "the installation did not end");
                // Item1 is the status label text and Item2 is the output log.
                return Tuple.Create(form.Controls.Find("lblStatus", true)[0].Text, form.Controls.Find("txtbOutput", true)[0].Text);
            }
        }

        [Fact]
        public void ClientInstallReplacesTheFilesAndTheVersion()
        {
            var manager = new InstallerManager(Logger);
            manager.ConfigureClientInstall();

            var result = RunProgress(manager);

            Assert.Equal("The installation has finished.", result.Item1);
            Assert.Equal("new app", File.ReadAllText(Path.Combine(_installed, "Fenmerex.OFV.Host.Application.exe")));
            // Only the native.dll that matches the OS bitness should arrive, and it lands directly
            // in the installed folder.
            Assert.Equal(Environment.Is64BitOperatingSystem ? "64" : "32", File.ReadAllText(Path.Combine(_installed, "native.dll")));
            Assert.Equal(@"{\rtf1 licence}", File.ReadAllText(Path.Combine(_installed, "EULAS", "OFV_EULA_en-GB.rtf")));
            Assert.True(File.Exists(Path.Combine(_installed, "Languages", "new.txt")));
            Assert.False(File.Exists(Path.Combine(_installed, "Languages", "old.txt")));
            // The install is expected to write 6.1 over the 5.2 set in the constructor.
            Assert.Equal("6.1", Registry.GetValue(UninstallKey, "DisplayVersion", null));
            // Assert.Single fails on zero or several backups, which is why Dispose clears them
            // after every test.
            var backup = Assert.Single(Directory.GetDirectories(Path.GetPathRoot(Path.GetTempPath()), "OFVBackup_*"));
            Assert.Equal("old app", File.ReadAllText(Path.Combine(backup, "Fenmerex.OFV.Host.Application.exe")));
        }

        [Fact]
        public void AnOldVersionStopsTheInstallation()
        {
            // 4.9 is below what the installer accepts, so the run must stop before copying: the
            // old app text is still in place afterwards.
            Registry.SetValue(UninstallKey, "DisplayVersion", "4.9");
            var manager = new InstallerManager(Logger);
            manager.ConfigureClientInstall();

            var result = RunProgress(manager);

            Assert.Equal("The installation was stopped.", result.Item1);
            Assert.Contains("Error: Invalid Version Number: 4.9", result.Item2);
            Assert.Equal("old app", File.ReadAllText(Path.Combine(_installed, "Fenmerex.OFV.Host.Application.exe")));
        }

        [Fact]
        public void ChosenLanguageGivesTheTextsCulture()
        {
            // The test builds a new InstallerManager after each registry change and reads the
            // culture from its Helper.
            Registry.SetValue(UninstallKey, "ChosenLanguage", "1031");
            var helper = new InstallerManager(Logger).Helper;
            Assert.Equal("de-DE", helper.CultureInfo.Name);
            // Under de-DE the test still expects the English text for ofvNext.
            Assert.Equal("Next", helper.GetResource("ofvNext"));

            Registry.SetValue(UninstallKey, "ChosenLanguage", "1040");
            // The test expects en-GB for 1040.
            Assert.Equal("en-GB", new InstallerManager(Logger).Helper.CultureInfo.Name);
        }
    
        [Fact]
        public void RunningProductsAreListedClosedAndLaunched()
        {
            string running = Path.Combine(_root, "DRADAVIKAutoDownloadTool");
            // Copying /bin/sleep under the tool's process name and starting it twice gives two
            // processes that stay alive for 60 seconds and look like a running product.
            File.Copy("/bin/sleep", running);
            var tool = Process.Start(running, "60");
            var secondTool = Process.Start(running, "60");
            string launcher = Path.Combine(_installed, "DRADAVIKAutoDownloadTool.exe");
            // The launcher is a shell script that writes a marker file named launched beside
            // itself, so the test can see that LaunchAutoDownloader ran it from the installed
            // folder.
            File.WriteAllText(launcher, "#!/bin/sh\necho launched > \"$(dirname \"$0\")/launched\"\n");
            Process.Start("chmod", "+x " + launcher).WaitForExit();
            var processes = new InstallerManager(Logger).Helper.Processes;

            Assert.True(processes.DradavikProductsRunning());
            // Two processes of the same product give a single list entry with the product's
            // display name.
            Assert.Equal(new[] { "DRADAVIK Auto Downloader" }, processes.DradavikProductsRunningList());
            processes.DradavikProductsClose();
            Assert.True(tool.WaitForExit(5000));
            Assert.True(secondTool.WaitForExit(5000));
            Assert.False(processes.DradavikProductsRunning());

            processes.LaunchAutoDownloader();
            var watch = Stopwatch.StartNew();
            // Polls every 100 ms for up to 10 seconds, since the launch does not wait for the
            // script to finish.
            while (!File.Exists(Path.Combine(_installed, "launched")) && watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                System.Threading.Thread.Sleep(100);
            }
            Assert.True(File.Exists(Path.Combine(_installed, "launched")));
        }
    }
}
