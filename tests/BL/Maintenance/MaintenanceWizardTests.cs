/*
 * Runs the maintenance wizards (backup, restore, data deletion and the backup reminder) through a
 * ConfirmingShell against the real main database, using rows the tests write themselves. The
 * constructor creates a temp folder and sets an Admin principal. It then composes the app with a
 * WindowManagerDouble and recreates a tblUser row so that the user challenge can succeed. Tests
 * that change shared tables take a Snapshot backup first and restore it in finally. The test's own
 * rows are keyed by a random _driver id. Open, Run and ModelOf reach into the shell and the page
 * models, by reflection where a page would otherwise show a WPF message box.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.DA.Plugins.App.Maintenance;
using Fenmerex.OFV.Host.Application;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Maintenance;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Xunit;
using IoC = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;

namespace OFV.Tests.BL.Maintenance
{
    /// <summary>
    ///     The maintenance wizards from their definitions through the shell, with the models the client's
    ///     composition registers, on rows a test writes to the stand-in's main database. The view models' message boxes (challenge
    ///     refused, restore questions) are WPF, which Mono lacks: where a page would show one, the test stops there.
    /// </summary>
    public class MaintenanceWizardTests : IDisposable
    {
        /// <summary>
        /// Name and password of the tblUser row the constructor writes. The delete test first
        /// enters Password + "x" so that the challenge refuses it.
        /// </summary>
        private const string User = "maintainer";
        private const string Password = "Maint-42";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ofv-mnt-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Random id that ties this test's activity, card insertion, odometer and download rows
        /// together. It is held as a long so the derived ids (_driver * 100 for activities, _driver
        /// * 2 and * 2 + 1 for downloads) don't overflow int.
        /// </summary>
        private readonly long _driver = new Random().Next(1000000, int.MaxValue);
        /// <summary>
        /// Records the windows the code asks to show. The reminder test takes the shell that the
        /// dialog's OK opened from here.
        /// </summary>
        private readonly WindowManagerDouble _windows = new WindowManagerDouble();
        /// <summary>
        /// Server backups land in the server's data folder rather than in _folder, so their paths
        /// are collected here for Dispose to delete.
        /// </summary>
        private readonly List<string> _serverFiles = new List<string>();

        public MaintenanceWizardTests()
        {
            Directory.CreateDirectory(_folder);
            // An Admin role is required to start the delete wizards; the Theory below also checks
            // a Limited user.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(User), new[] { UserType.Admin.ToString() });
            AppComposition.Compose(AppDomain.CurrentDomain.BaseDirectory, _windows);
            // Deleting first keeps a row left by an earlier run from colliding. The UserID comes
            // from _driver: for example, 12345678 % 1000000 = 345678, plus 1000 gives 346678, so
            // it always falls between 1000 and 1000999.
            Wizards.Sql("DELETE FROM tblUser WHERE UserName = @n; INSERT INTO tblUser (UserID, UserName, Password, UserType) VALUES (@id, @n, @p, 0)",
                "@n", User, "@id", (int)(_driver % 1000000) + 1000, "@p", Password);
        }

        public void Dispose()
        {
            // Only files are removed here. Database rows stay unless the test restored a snapshot.
            Directory.Delete(_folder, true);
            _serverFiles.ForEach(File.Delete);
        }

        [Fact]
        public void BackupToAFile_WritesTheFileAndLogsIt_TheNextRunNamesItsDate()
        {
            // The snapshot comes first because the next line empties tblBackupLog for everyone,
            // not just for this test.
            var snapshot = Snapshot();
            try
            {
                Wizards.Sql("DELETE FROM tblBackupLog");
                var file = BackupToFile("desktop.SBF");

                Assert.True(new FileInfo(file).Length > 0);
                // A desktop backup is logged with BackupType 0 under the challenge user's name;
                // BackupOnServer counts BackupType 1 instead.
                Assert.Equal(1, Wizards.Sql("SELECT COUNT(*) FROM tblBackupLog WHERE FileName = @f AND BackupType = 0 AND UserName = @u", "@f", file, "@u", User));
                // Reopening the backup wizard shows the last backup's date, formatted "dd MMM
                // yyyy", at the end of its description.
                var next = (PageBrowseForFileViewModel)Open(typeof(BackupDataDesktopWizardDefinition)).ActiveItem;
                Assert.EndsWith(DateTime.Today.ToString("dd MMM yyyy"), next.Description);
            }
            finally
            {
                // Restoring the whole database undoes both the emptied log and the backup row just
                // written.
                new MaintenanceDP().RestoreDatabase(snapshot);
            }
        }

        [Fact]
        public void ServerBackup_WritesANewFileInTheServersFolderAndLogsIt()
        {
            var file = BackupOnServer();

            // A server backup's file name starts with the main database name followed by an
            // underscore.
            Assert.StartsWith(AppConfiguration.Settings.MainDatabaseName + "_", file);
            // With no folder given, the server writes into the folder that StandInDataFolder
            // locates.
            Assert.True(File.Exists(Path.Combine(StandInDataFolder(), file)));
        }

        [Fact]
        public void RestoreFromAFile_BringsBackTheRowsDeletedAfterTheBackup()
        {
            // Two rows exist when the backup is taken, so a successful restore must bring back
            // exactly two.
            AddActivities(DateTime.Today, DateTime.Today.AddDays(-1));
            var file = BackupToFile("restore.SBF");
            // Only this test's rows are deleted, so other tests' data survives until the restore.
            Wizards.Sql("DELETE FROM tblViewerActivity WHERE DriverID = @d", "@d", _driver);

            var shell = Open(typeof(RestoreDataDesktopWizardDefinition));
            ((PageBrowseForOpenFileViewModel)shell.ActiveItem).SelectedFile = file;
            // Next leaves the file page for the auto-advance page, which Run then drives through
            // the restore.
            shell.Next();
            Run(shell);

            Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
            Assert.Equal(2, Activities());
        }

        [Fact]
        public void ServerRestore_ListsTheServerBackupsAndBringsBackTheChosenOne()
        {
            AddActivities(DateTime.Today);
            var file = BackupOnServer();
            Wizards.Sql("DELETE FROM tblViewerActivity WHERE DriverID = @d", "@d", _driver);

            var shell = Open(typeof(RestoreDataWizardDefinition));
            var dialog = (ServerDatabaseRestoreDialogPageViewModel)((PageEmbeddedDialogViewModel)shell.ActiveItem).Dialog;
            // With no backup chosen, Next is disabled.
            Assert.False(dialog.CanNext);
            // Backups are listed by date, so the test picks the one whose logged BackupDate
            // belongs to its own file. The match uses exact DateTime equality.
            dialog.SelectedBackup = dialog.AvailableBackups.Single(d => d == (DateTime)Wizards.Scalar("SELECT BackupDate FROM tblBackupLog WHERE FileName = @f", "@f", file));
            Assert.True(shell.ActiveItem.CanNext);

            // the dialog's Next asks (WPF message boxes) whether to back up first: no; whether to go on while other
            // connections are open (only when there are); then the auto-advance page runs
            var model = (IRestoreDatabase)ModelOf(dialog);
            // The model is called directly because the dialog's Next shows WPF message boxes. With
            // no other connection held, the model reports no other users.
            Assert.False(model.UsersConnected());
            using (var other = Wizards.Connection())
            {
                other.Open();
                // Holding a second open connection flips the answer, which is the case where the
                // dialog would ask before going on.
                Assert.True(model.UsersConnected());
            }
            // Turning off backup-first makes DoAction restore at once, as answering no would.
            model.BackupDatabase = false;
            model.DoAction();

            // Only the single activity added before the backup comes back.
            Assert.Equal(1, Activities());
        }

        [Fact]
        public void DeleteThirteenMonths_AfterTheWarningAndTheChallenge_DeletesExactlyTheOlderRows()
        {
            // The boundary is exactly 13 months before today. The rows one day and one minute
            // earlier must go, and the row at cutOff must stay.
            var cutOff = DateTime.Today.AddMonths(-13);
            AddActivities(cutOff.AddDays(-1), cutOff.AddMinutes(-1), cutOff, DateTime.Today);
            var snapshot = Snapshot();
            try
            {
                // Writes card insertion, midnight odometer, download and signature rows one minute
                // before the cut-off and exactly at it. The download ids are _driver * 2 for the
                // older row and _driver * 2 + 1 for the row at cutOff; for example, 5000000 gives
                // 10000000 and 10000001.
                foreach (var time in new[] { cutOff.AddMinutes(-1), cutOff })
                {
                    Wizards.Sql("INSERT INTO tblCardInsertion (DriverID, VehicleID, InsertionTime, WithdrawalTime, OdometerInsertion, OdometerWithdrawal) VALUES (@d, @d, @t, @t, 1, 2);" +
                        "INSERT INTO tblVuOdometerMidnight (VehicleID, OdometerDate, Odometer) VALUES (@d, @t, 1);" +
                        "INSERT INTO tblDownloadFile (DownloadFileID, FileName, DownloadDate, DriverID, FileData) VALUES (@f, 'old.DDD', @t, @d, @data);" +
                        "INSERT INTO tblDownloadFileSignature (DownloadFileID, SignatureValid) VALUES (@f, 1)",
                        "@d", _driver, "@t", time, "@f", _driver * 2 + (time == cutOff ? 1 : 0), "@data", new byte[1]);
                }
                var shell = Open(typeof(DeleteThirteenMonthsDataWizardDefinition));
                // ConfirmingShell recorded exactly one start warning, the delete-all message.
                Assert.Equal(new[] { Fleetviewer.YouAreAboutToDeleteAll }, shell.Confirmations);
                var challenge = (PageUserChallengeViewModel)shell.ActiveItem;
                challenge.Username = User;
                challenge.Password = Password + "x";
                // On a wrong password, Next shows a refusal box that can't load without WPF. The
                // filter catches only those two exception types, so any other failure still fails
                // the test.
                try
                {
                    shell.Next();
                }
                catch (Exception e) when (e is FileNotFoundException || e is TypeLoadException)
                {
                    // the refusal's message box is WPF
                }
                Assert.Same(challenge, shell.ActiveItem);
                // The model itself rejects the wrong password, and DoAction without a validated
                // user throws, so the deletion can't be run by skipping the challenge.
                Assert.False(((IUserChallenge)ModelOf(challenge)).IsValidUser(User, Password + "x"));
                Assert.Throws<InvalidOperationException>(() => ((IPerformAction)ModelOf(challenge)).DoAction());

                challenge.Password = Password;
                // With the right password, Next reaches the auto-advance page that deletes.
                shell.Next();
                Run(shell);

                Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
                // Only the rows at cutOff and today remain, listed in StartTime order.
                Assert.Equal(new[] { cutOff, DateTime.Today }, ActivityStarts());
                // Each table kept one row, and that row is the one at cutOff. The signature counts
                // show that only the cut-off download's signature (id @f + 1) survived.
                Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, new[]
                {
                    Wizards.Sql("SELECT COUNT(*) FROM tblCardInsertion WHERE DriverID = @d", "@d", _driver),
                    Wizards.Sql("SELECT COUNT(*) FROM tblCardInsertion WHERE DriverID = @d AND InsertionTime = @t", "@d", _driver, "@t", cutOff),
                    Wizards.Sql("SELECT COUNT(*) FROM tblVuOdometerMidnight WHERE VehicleID = @d", "@d", _driver),
                    Wizards.Sql("SELECT COUNT(*) FROM tblVuOdometerMidnight WHERE VehicleID = @d AND OdometerDate = @t", "@d", _driver, "@t", cutOff),
                    Wizards.Sql("SELECT COUNT(*) FROM tblDownloadFileSignature WHERE DownloadFileID IN (@f, @f + 1)", "@f", _driver * 2),
                    Wizards.Sql("SELECT COUNT(*) FROM tblDownloadFileSignature WHERE DownloadFileID = @f + 1", "@f", _driver * 2)
                });
            }
            finally
            {
                new MaintenanceDP().RestoreDatabase(snapshot);
            }
        }

        [Theory]
        [InlineData(typeof(DeleteThirteenMonthsDataWizardDefinition))]
        [InlineData(typeof(DeleteTwentyFiveMonthsDataWizardDefinition))]
        [InlineData(typeof(DeleteSixtyMonthsDataWizardDefinition))]
        public void DeleteWizards_WarnAnAdministratorBeforeTheyStart_AndAreRefusedToOthers(Type wizard)
        {
            var shell = Open(wizard);
            // As Admin, each delete wizard asks for one confirmation and then shows the user
            // challenge.
            Assert.Single(shell.Confirmations);
            Assert.IsType<PageUserChallengeViewModel>(shell.ActiveItem);

            // A Limited user gets no warning, and the shell stays on the wizards menu.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(User), new[] { UserType.Limited.ToString() });
            shell = Open(wizard);
            Assert.Empty(shell.Confirmations);
            Assert.IsType<PageWizardsMenuViewModel>(shell.ActiveItem);
        }

        [Fact]
        public void BackupReminder_IsDueWhenTheLastBackupIsOlderThanTheFrequency_AndItsBackupNowRunsTheBackup()
        {
            var snapshot = Snapshot();
            // The finally block maps the saved value back to an option with Math.Max(0, frequency
            // - 1) % 4: 0 or 1 gives Daily, 2 Weekly, 3 Monthly, 4 Never, and 5 wraps to Daily.
            var frequencies = new[] { Fleetviewer.Daily, Fleetviewer.Weekly, Fleetviewer.Monthly, Fleetviewer.Never };
            var frequency = Frequency().GetBackUpFrequency();
            try
            {
                Frequency().SelectedOption(Fleetviewer.Weekly);
                Wizards.Sql("DELETE FROM tblBackupLog");
                // With an empty log, the last backup date is DateTime.MaxValue and the next backup
                // is due today.
                Assert.Equal(DateTime.MaxValue, Reminder().GetLastBackupDate());
                Assert.Equal(DateTime.Today, Reminder().GetNextBackupDate());
                // A backup eight days old is older than the weekly frequency, so the next due date
                // is today or earlier.
                Wizards.Sql("INSERT INTO tblBackupLog (BackupDate, BackupType, FileName) VALUES (@t, 0, 'old.SBF')", "@t", DateTime.Today.AddDays(-8));
                Assert.True(Reminder().GetNextBackupDate() <= DateTime.Today);
                var dialog = IoC.Get<BackupReminderDialogPageViewModel>();
                Assert.Contains(DateTime.Today.AddDays(-8).ToString("dd MMM yyyy"), dialog.BackupReminderText);

                // OK asks the window manager to show the backup wizard. The double records the
                // shell without activating it, so the test activates it itself.
                dialog.OK();
                var shell = (WizardShellViewModel)_windows.Shown.Single();
                ((IActivate)shell).Activate();
                var file = Path.Combine(_folder, "reminded.SBF");
                ((PageBrowseForFileViewModel)shell.ActiveItem).SelectedFile = file;
                shell.Next();
                Run(shell);

                Assert.True(File.Exists(file));
                // After a backup today, a weekly frequency puts the next due date seven days
                // ahead.
                Assert.Equal(DateTime.Today.AddDays(7), Reminder().GetNextBackupDate().Date);
                Frequency().SelectedOption(Fleetviewer.Never);
                Assert.Equal(DateTime.MaxValue, Reminder().GetNextBackupDate());
            }
            finally
            {
                // The frequency is put back before the database is restored.
                Frequency().SelectedOption(frequencies[Math.Max(0, frequency - 1) % 4]);
                new MaintenanceDP().RestoreDatabase(snapshot);
            }
        }

        [Fact]
        public void BackupFinishedWizard_BacksUpToTheChosenFolder()
        {
            // This wizard is built directly from its definition rather than picked from the menu.
            var shell = new WizardShellViewModel(IoC.Get<IBackupDataDesktopFinishedWizardDefinition>());
            ((IActivate)shell).Activate();
            // Its pages run in this order: a text page, the choice of backup data, a folder page,
            // and a confirmation page whose description is checked below.
            Assert.IsType<PageSimpleTextViewModel>(shell.ActiveItem);
            shell.Next();
            Assert.IsType<PageChooseBackupDataViewModel>(shell.ActiveItem);
            shell.Next();
            ((PageBrowseForFolderViewModel)shell.ActiveItem).SelectedFolder = _folder;
            shell.Next();
            Assert.Equal(Fleetviewer.ClickBackupDataToContinueOrPreviousTo, shell.ActiveItem.Description);

            shell.Next();
            Run(shell);

            Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
            // The chosen folder holds a single file, the backup the wizard named, and it is logged
            // under its full path.
            var file = Directory.GetFiles(_folder).Single();
            Assert.EndsWith(".SBF", file);
            Assert.Equal(1, Wizards.Sql("SELECT COUNT(*) FROM tblBackupLog WHERE FileName = @f", "@f", file));
        }

        #region Helpers

        /// <summary>
        /// Resolves a shell for the Maintenance group, activates it so the wizards menu appears,
        /// and picks the wizard by its type. Next is where a delete wizard calls ConfirmStart and
        /// moves to the challenge; for a refused user it leaves the menu active.
        /// </summary>
        private ConfirmingShell Open(Type wizard)
        {
            var shell = IoC.Get<ConfirmingShell>("wizardGroup", WizardGroup.Maintenance);
            ((IActivate)shell).Activate();
            var menu = (PageWizardsMenuViewModel)shell.ActiveItem;
            menu.SelectedWizard = menu.Wizards.Single(w => w.Type == wizard);
            shell.Next();
            return shell;
        }

        /// <summary>The auto-advance page runs its model's action when its view has loaded, then moves on.</summary>
        private static void Run(WizardShellViewModel shell)
        {
            var page = shell.ActiveItem;
            Assert.IsAssignableFrom<PageAutoAdvanceViewModel>(page);
            // No view is ever loaded in the tests, so the page's non-public OnViewLoaded is
            // invoked to start its model's action.
            page.GetType().GetMethod("OnViewLoaded", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null });
            // Polls every 50 ms, up to 400 times (about 20 seconds), until the shell moves on. A
            // timeout doesn't throw; the caller's page assertions catch it.
            for (var i = 0; i < 400 && shell.ActiveItem == page; i++)
            {
                Thread.Sleep(50);
            }
        }

        private string BackupToFile(string name)
        {
            var file = Path.Combine(_folder, name);
            var shell = Open(typeof(BackupDataDesktopWizardDefinition));
            ((PageBrowseForFileViewModel)shell.ActiveItem).SelectedFile = file;
            shell.Next();
            Run(shell);
            Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
            return file;
        }

        /// <summary>Runs the server backup wizard; the new backup's file as logged.</summary>
        private string BackupOnServer()
        {
            // Counting server backups before and after proves that exactly one new log row was
            // written.
            var before = Wizards.Sql("SELECT COUNT(*) FROM tblBackupLog WHERE BackupType = 1");
            var shell = Open(typeof(BackupDataWizardDefinition));
            Run(shell);
            Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
            Assert.Equal(before + 1, Wizards.Sql("SELECT COUNT(*) FROM tblBackupLog WHERE BackupType = 1"));
            // The newest row (highest BackupLogID) for the challenge user is taken as this run's
            // file.
            var file = (string)Wizards.Scalar("SELECT FileName FROM tblBackupLog WHERE BackupType = 1 AND UserName = @u ORDER BY BackupLogID DESC", "@u", User);
            _serverFiles.Add(Path.Combine(StandInDataFolder(), file));
            return file;
        }

        /// <summary>A backup of the main database the test restores when done, so that other tests keep their rows.</summary>
        private string Snapshot()
        {
            // Every snapshot uses the same name in _folder, so each test takes at most one.
            var file = Path.Combine(_folder, "snapshot.SBF");
            new MaintenanceDP().BackupDatabase(file, 0, User);
            return file;
        }

        private static Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels.IBackupReminder Reminder()
        {
            return IoC.Get<Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels.IBackupReminder>();
        }

        private static Fenmerex.OFV.BL.Contracts.Plugins.App.Admin.IBackupFrequencyReminder Frequency()
        {
            return IoC.Get<Fenmerex.OFV.BL.Contracts.Plugins.App.Admin.IBackupFrequencyReminder>();
        }

        private static object ModelOf(object page)
        {
            // Reads the page's private _model field. A page without one makes GetField return
            // null, and the call throws.
            return page.GetType().GetField("_model", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        private void AddActivities(params DateTime[] starts)
        {
            foreach (var start in starts)
            {
                // ActivityID is _driver * 100 plus the current row count, so successive inserts
                // get consecutive ids; for example, _driver 2000000 gives 200000000 and then
                // 200000001.
                Wizards.Sql("INSERT INTO tblViewerActivity (ActivityID, ActivityTypeID, StartTime, EndTime, DriverID) VALUES (@id, 3, @t, @t, @d)",
                    "@id", _driver * 100 + Activities(), "@t", start, "@d", _driver);
            }
        }

        private int Activities()
        {
            return Wizards.Sql("SELECT COUNT(*) FROM tblViewerActivity WHERE DriverID = @d", "@d", _driver);
        }

        private IEnumerable<DateTime> ActivityStarts()
        {
            // Opens its own connection and reads the starts in order, so tests compare them as a
            // sequence.
            using (var connection = Wizards.Connection())
            using (var command = new SqlCommand("SELECT StartTime FROM tblViewerActivity WHERE DriverID = @d ORDER BY StartTime", connection))
            {
                command.Parameters.AddWithValue("@d", _driver);
                connection.Open();
                var starts = new List<DateTime>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        starts.Add(reader.GetDateTime(0));
                    }
                }
                return starts;
            }
        }

        /// <summary>The stand-in's data folder (its settings.json), where a server backup without a folder goes.</summary>
        private static string StandInDataFolder()
        {
            var repo = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until it reaches the folder that holds
            // stubs/SqlServer/settings.json, then returns out/sqlserver under that folder.
            while (!File.Exists(Path.Combine(repo, "stubs", "SqlServer", "settings.json")))
            {
                repo = Path.GetDirectoryName(repo);
            }
            return Path.Combine(repo, "out", "sqlserver");
        }

        /// <summary>Test-only shell: records the start warnings it is asked to confirm and confirms them.</summary>
        public sealed class ConfirmingShell : WizardShellViewModel
        {
            public readonly List<string> Confirmations = new List<string>();

            public ConfirmingShell(IWizardDefinition wizardDefinition)
                : base(wizardDefinition)
            {
            }

            protected override bool ConfirmStart(string message)
            {
                // Every warning is recorded and then confirmed, so wizards that warn always go
                // ahead, and tests can assert on exactly what was asked.
                Confirmations.Add(message);
                return true;
            }
        }

        #endregion
    }
}
