/*
 * Drives login, the administration wizards and the first-run sequence end to end. Each test opens
 * a wizard definition in a shell view model, sets properties on the active page and calls Next or
 * Finish, then checks the result in the database tables, the settings XML file, the registry or
 * the thread principal. The constructor composes the application's Unity container, registers a
 * test subclass for the auto-advance page, inserts an administrator keyed by a random id and makes
 * it the current user. Dispose removes every user whose name ends with that id. Tests that change
 * shared settings, rows or registry values restore them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Caliburn.Micro;
using DradavikTool;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin.Validation;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.BL.Contracts.Plugins.App.InstallerFeedback;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Startup;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Common.Libraries.App.XCut;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin.DTOs;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.Host.Application;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Admin;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using Xunit;
using EA = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.EA;
using IoC = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;

namespace OFV.Tests.BL.Admin
{
    /// <summary>
    ///     Login, the Admin wizards and the first run from their definitions through the shell, with the
    ///     models the client's composition registers, on the stand-in's main database. The test logs in through the login
    ///     model as an administrator it adds. The view models' auto-advance and delete-confirmation pages use WPF (marquee, message
    ///     box): a test page runs their model's action instead, as they do on "Yes".
    /// </summary>
    public class AdminWizardTests : IDisposable
    {
        /// <summary>
        /// Password of the administrator the constructor inserts and logs in as.
        /// </summary>
        private const string Password = "Test-42";
        /// <summary>
        /// Random.Next excludes its upper bound, so the largest id is int.MaxValue - 11. The
        /// offsets up to +4 used for extra user, driver and vehicle ids therefore cannot overflow.
        /// </summary>
        private readonly int _id = new Random().Next(1000000, int.MaxValue - 10);
        /// <summary>
        /// "tester" followed by _id, for example tester1234567. The trailing id is what lets
        /// Dispose find the row.
        /// </summary>
        private readonly string Admin;
        private readonly IUnityContainer _container;

        /// <summary>
        /// The order matters: the name is built first, then the container is composed, and only
        /// then are IoC.Get and the SQL helper used.
        /// </summary>
        public AdminWizardTests()
        {
            Admin = "tester" + _id;
            // A window manager double is handed in, so the composed shell never opens real
            // windows.
            _container = AppComposition.Compose(AppDomain.CurrentDomain.BaseDirectory, new WindowManagerDouble());
            // Later resolutions of PageAutoAdvanceViewModel build AutoAdvancePage, so tests can
            // cast the active page and call Run instead of waiting for a WPF view.
            _container.RegisterType(typeof(PageAutoAdvanceViewModel), typeof(AutoAdvancePage));
            // UserType 0 is the value the edit test expects once Admin is ticked; a plain added
            // user gets 1.
            Sql("INSERT INTO tblUser (UserID, UserName, Password, UserType) VALUES (@p0, @p1, @p2, 0)", _id, Admin, Password);
            // Login on its own only checks the credentials; the login test shows the principal
            // unchanged after it.
            Assert.True(IoC.Get<IUserLoginDP>().Login(Admin, Password));
            // This call is what stamps LastLogin and makes this administrator the current
            // principal whose roles the tests rely on.
            IoC.Get<IUserLoginDP>().UpdateLastLoginForUser(Admin);
        }

        /// <summary>
        /// The LIKE pattern '%' + id matches the administrator and every Clerk(n) name, because all
        /// of them end with the id. Both are removed after each test.
        /// </summary>
        public void Dispose()
        {
            Sql("DELETE FROM tblUser WHERE UserName LIKE @p0", "%" + _id);
        }

        [Fact]
        public void Login_RefusesAWrongPassword_AcceptsTheRightOne_AndLogsTheUserInWithEveryRoleNameOfItsType()
        {
            // The clerk has UserType 1 and the password Clerk-1, used with two spellings below.
            Sql("INSERT INTO tblUser (UserID, UserName, Password, UserType) VALUES (@p0, @p1, 'Clerk-1', 1)", _id + 1, Clerk(1));
            var login = IoC.Get<IUserLoginDP>();

            // The password differs only in case and is refused, so the comparison is
            // case-sensitive.
            Assert.False(login.Login(Clerk(1), "clerk-1"));
            // After the refusal the principal is still the constructor's administrator, holding
            // all four administrator role names.
            Assert.True(new[] { "Admin", "Administrator", "SuperAdmin", "SuperAdministrator" }.All(Thread.CurrentPrincipal.IsInRole));

            Assert.True(login.Login(Clerk(1), "Clerk-1"));
            Assert.Equal(Admin, Thread.CurrentPrincipal.Identity.Name); // a challenge's check changes no one's login
            // Only this call switches the principal to the clerk. Its UserType 1 maps to the
            // StandardAdmin and User roles, not Admin.
            login.UpdateLastLoginForUser(Clerk(1));
            Assert.True(Thread.CurrentPrincipal.IsInRole(UserType.StandardAdmin.ToString()) && Thread.CurrentPrincipal.IsInRole("User"));
            Assert.False(Thread.CurrentPrincipal.IsInRole(UserType.Admin.ToString()));
            // The same call also writes LastLogin for the clerk's row.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblUser WHERE UserName = @p0 AND LastLogin IS NOT NULL", Clerk(1)));
        }

        [Fact]
        public void AddUser_RefusesAnEmptyNameAndMismatchedPasswords_ThenAddsTheUser()
        {
            var shell = Open(typeof(AddUserWizardDefinition));
            var page = (PageEditUserViewModel)shell.ActiveItem;
            // The page gets the fake password view. Changes to its boxes below are read when
            // Finish runs.
            var view = Attach(page, "Clerk-2", "Clerk-2");

            // The first Finish has no user name yet, so it is refused with the enter-a-username
            // message.
            shell.Finish();
            Assert.Equal(Fleetviewer.PleaseEnteraUsername, page.ErrorText);
            page.UserName = Clerk(2);
            // Now the name is set but the confirmation differs, which gives the confirm-password
            // error instead.
            view.Password2 = "Clerk-3";
            shell.Finish();
            Assert.Equal(Fleetviewer.ConfirmPassword, page.ErrorText);
            // Neither refused Finish wrote a row.
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblUser WHERE UserName = @p0", Clerk(2)));

            view.Password2 = "Clerk-2";
            shell.Finish();
            // The stored row has the password as typed and UserType 1, the non-admin type.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblUser WHERE UserName = @p0 AND Password = 'Clerk-2' AND UserType = 1", Clerk(2)));
        }

        [Theory]
        [InlineData("abc", "abc", "PasswordMustBeAtLeastFour")]
        [InlineData("Admin", "Admin", "YourNewPasswordCannotBeAdmin")]
        [InlineData("", "", "PleaseEnteraPassword")]
        [InlineData("Good-1", "Good-1", null)]
        public void PasswordRules(string password, string confirm, string errorKey)
        {
            var validation = IoC.Get<IUserValidation>();
            validation.ValidatePassword(password, confirm);

            Assert.Equal(errorKey == null, validation.IsValid);
            // The expected text is looked up by resource key, so it follows whatever UI culture is
            // current. A valid password leaves ErrorText empty.
            Assert.Equal(errorKey == null ? string.Empty : Fleetviewer.ResourceManager.GetString(errorKey), validation.ErrorText);
        }

        [Fact]
        public void StandAloneDatabase_IsThisMachinesInstance_AndNoServerIsRefused()
        {
            // Saved so both the settings file and the in-memory value can be put back.
            var server = AppConfiguration.Settings.ServerLocation;
            try
            {
                var model = IoC.Get<IDatabaseSelect>();
                model.StandAlone = false;
                // When not stand-alone, a blank server name throws InvalidOperationException.
                Assert.Throws<InvalidOperationException>(() => model.SaveSelectedServer(" "));
                model.StandAlone = true;
                // When stand-alone, the name passed in is ignored and the local named instance
                // shown in the assertion is written to the settings file.
                model.SaveSelectedServer(server);
                Assert.Equal(@".\FLEETVIEWER", Setting("ServerLocation"));
            }
            finally
            {
                // The file is rewritten with the original value, and the in-memory setting is set
                // to match.
                SetSetting("ServerLocation", server);
                AppConfiguration.Settings.ServerLocation = server;
            }
        }

        [Fact]
        public void EditUser_ChangesTheChosenUser_AndRefusesAnotherUsersName()
        {
            Sql("INSERT INTO tblUser (UserID, UserName, Password, UserType) VALUES (@p0, @p1, 'Clerk-3', 1)", _id + 3, Clerk(3));
            var shell = Open(typeof(EditUserWizardDefinition));
            // Picking the row with this id on the list page moves on to the edit page, pre-filled
            // from that user.
            SelectOne<IUserDTO>(shell, _id + 3);
            var page = (PageEditUserViewModel)shell.ActiveItem;
            Assert.Equal(Clerk(3), page.UserName);
            Attach(page, "Clerk-33", "Clerk-33");

            // Renaming to an existing user's name (here the logged-in administrator) is refused
            // with the users error.
            page.UserName = Admin;
            shell.Finish();
            Assert.Equal(Fleetviewer.ErrorUsers, page.ErrorText);
            page.UserName = Clerk(33);
            // Ticking Admin is what turns the stored UserType into 0.
            page.Admin = true;
            shell.Finish();

            // The row keeps its UserID while name, password and type change.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblUser WHERE UserID = @p0 AND UserName = @p1 AND Password = 'Clerk-33' AND UserType = 0", _id + 3, Clerk(33)));
        }

        [Fact]
        public void DeleteUser_RemovesTheChosenUser_NeverTheBuiltInAdministratorOrTheLoggedInUser()
        {
            Sql("INSERT INTO tblUser (UserID, UserName, Password, UserType) VALUES (@p0, @p1, 'Clerk-4', 1)", _id + 4, Clerk(4));
            var shell = Open(typeof(DeleteUserWizardDefinition));
            var list = (PageSelectItemViewModel<IUserDTO>)shell.ActiveItem;
            // The list hides both the built-in admin account and the user who is logged in, so
            // neither can be chosen for deletion.
            Assert.DoesNotContain(list.DataCollection, user => user.Item.UserName == "admin" || user.Item.UserName == Admin);
            // Choosing the clerk leads to the confirmation page, whose model carries that user's
            // name.
            SelectOne<IUserDTO>(shell, _id + 4);
            var confirm = (PageConfirmDeleteUserViewModel)shell.ActiveItem;
            Assert.Equal(Clerk(4), ((IPerformActionOnUser)ModelOf(confirm)).UserName);
            ((IPerformActionOnUser)ModelOf(confirm)).DoAction(); // the page's action on "Yes" (a WPF message box asks)

            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblUser WHERE UserID = @p0", _id + 4));
        }

        [Fact]
        public void ActivateDriversAndVehicles_TheSelectedBecomeActive_TheOthersListedInactive()
        {
            // Driver _id starts inactive and _id + 1 active, so the list should show one ticked
            // and one not.
            Sql("INSERT INTO tblDriver (DriverID, CardNumber, Surname, IsActive) VALUES (@p0, 'ADM1', 'Ames', 0), (@p1, 'ADM2', 'Bell', 1)", _id, _id + 1);
            Sql("INSERT INTO tblVehicle (VehicleID, VRN, IsActive) VALUES (@p0, 'ADMV1', 1)", _id);
            try
            {
                // Option 0 of this definition lists drivers; option 1, used below, lists vehicles.
                var shell = Open(typeof(ActivateDriverAndVehiclesWizardDefinition), 0);
                var drivers = (PageMultiSelectItemViewModel<IDriverDTO>)shell.ActiveItem;
                // Drivers that are already active come up ticked.
                Assert.True(drivers.DataCollection.Single(d => d.Id == _id + 1).Selected);
                // The search text matches the display form Surname (CardNumber), which narrows the
                // list to the first driver.
                drivers.Search("Ames (ADM1)");
                drivers.DataCollection.Single(d => d.Id == _id).Selected = true;
                // Next saves the ticks and shows the finished page.
                shell.Next();
                Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);

                shell = Open(typeof(ActivateDriverAndVehiclesWizardDefinition), 1);
                ((PageMultiSelectItemViewModel<IVehicleDTO>)shell.ActiveItem).DataCollection.Single(v => v.Id == _id).Selected = false;
                shell.Next();

                // the search listed only the first driver: the other keeps its flag
                Assert.Equal(2, Sql("SELECT COUNT(*) FROM tblDriver WHERE DriverID IN (@p0, @p1) AND IsActive = 1", _id, _id + 1));
                // The vehicle that was unticked is stored as inactive.
                Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblVehicle WHERE VehicleID = @p0 AND IsActive = 0", _id));
            }
            finally
            {
                // Dispose only removes users, so the driver and vehicle rows are deleted here even
                // when an assertion fails. @p0 is reused by the second statement.
                Sql("DELETE FROM tblDriver WHERE DriverID IN (@p0, @p1); DELETE FROM tblVehicle WHERE VehicleID = @p0", _id, _id + 1);
            }
        }

        [Fact]
        public void BackupFrequency_StoresTheChosenInterval_WhichTheNextRunOffers()
        {
            // The id of the currently selected row. If there is no such row, the helper turns a
            // null scalar into 0.
            var before = Sql("SELECT BackupFrequencyID FROM tblBackupFrequency WHERE Selected = 1");
            try
            {
                var shell = Open(typeof(BackupFrequencyReminderWizardDefinition));
                var options = (PageInitialValueRadioArrayViewModel)shell.ActiveItem;
                // The option is found by its resource text; Single throws unless exactly one
                // option matches.
                options.OptionSelected(options.Options.Single(o => o.Text == Fleetviewer.Monthly));
                shell.Next();
                shell.Finish();

                // 3 is the id the test expects to be flagged once the monthly option is saved.
                Assert.Equal(3, Sql("SELECT BackupFrequencyID FROM tblBackupFrequency WHERE Selected = 1"));
                // Reopening the wizard preselects the stored option.
                Assert.Equal(Fleetviewer.Monthly, ((PageInitialValueRadioArrayViewModel)Open(typeof(BackupFrequencyReminderWizardDefinition)).ActiveItem).SelectedOption.Text);
            }
            finally
            {
                // The CASE flags only the remembered id and clears the flag on every other row.
                Sql("UPDATE tblBackupFrequency SET Selected = CASE WHEN BackupFrequencyID = @p0 THEN 1 ELSE 0 END", before);
            }
        }

        [Fact]
        public void DatabaseSettings_StoreTheChosenServerInTheSettings_AndLogOut()
        {
            var server = AppConfiguration.Settings.ServerLocation;
            // Setting a different in-memory value first means the assertion on the in-memory
            // setting can only pass if the wizard writes it.
            AppConfiguration.Settings.ServerLocation = "old-server";
            try
            {
                var shell = Open(typeof(DatabaseSelectWizardDefinition));
                ((AutoAdvancePage)shell.ActiveItem).Run();
                var page = (PageDatabaseSelectViewModel)shell.ActiveItem;
                page.Server = true;
                page.SelectedServer = "";
                // With the server option on and an empty name, Next stays disabled.
                Assert.False(page.CanNext);
                page.SelectedServer = server;
                shell.Next();

                // Saving the server ends on the logout page, and both the file and the in-memory
                // setting hold the chosen name.
                Assert.IsType<PageFinishedLogoutViewModel>(shell.ActiveItem);
                Assert.Equal(server, Setting("ServerLocation"));
                Assert.Equal(server, AppConfiguration.Settings.ServerLocation);
            }
            finally
            {
                // The file already holds the original value, since the wizard saved it there, so
                // only the in-memory setting needs restoring.
                AppConfiguration.Settings.ServerLocation = server;
            }
        }

        [Fact]
        public void DownloadToolConfig_WaitsForTheTool_ThenWritesItsConfigurationOnItsDrive()
        {
            // The folder does not exist yet, so at first the page sees no tool plugged in.
            RemovableDrive.Folder = Path.Combine(Path.GetTempPath(), "ofv-tool-" + _id);
            try
            {
                var shell = Open(typeof(DradavikToolConfigWizardDefinition), 0);
                // Next stays disabled until the drive folder and its settings file appear.
                Assert.False(shell.ActiveItem.CanNext);
                Directory.CreateDirectory(RemovableDrive.Folder);
                // The settings file holds a serial and one preselected special download.
                File.WriteAllText(Path.Combine(RemovableDrive.Folder, "Settings.dat"), "Serial=77\nSpecialDownloads=2\n");
                // Polls for up to 60 × 50 ms = 3 s.
                for (var i = 0; i < 60 && !shell.ActiveItem.CanNext; i++)
                {
                    Thread.Sleep(50); // the page notices the tool plugged in while it is shown
                }
                Assert.True(shell.ActiveItem.CanNext);
                shell.Next();
                ((AutoAdvancePage)shell.ActiveItem).Run();

                var downloads = (PageMultiSelectItemViewModel<ISpecialDownloadOption>)shell.ActiveItem;
                // Only the download listed in the settings file starts ticked.
                Assert.Equal(new[] { 2 }, downloads.DataCollection.Where(o => o.Selected).Select(o => o.Id));
                downloads.DataCollection.Single(o => o.Id == 1).Selected = true;
                shell.Next();
                ((PageSimpleRadioArrayViewModel)shell.ActiveItem).SelectedOption = Fleetviewer.LegalFileExtensions;
                shell.Next();
                var range = (PageDateRangeViewModel)shell.ActiveItem;
                range.FromDate = new DateTime(2024, 1, 1);
                range.ToDate = new DateTime(2024, 1, 31);
                // After the date range, the last auto-advance page writes the settings file.
                shell.Next();
                ((AutoAdvancePage)shell.ActiveItem).Run();

                Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
                // The serial is kept, the ticked ids are joined ascending with commas, the legal
                // choice is written as Legal, and the dates use yyyy-MM-dd.
                Assert.Equal(new[] { "Serial=77", "SpecialDownloads=1,2", "ActivityDownloadType=Legal", "FromDate=2024-01-01", "ToDate=2024-01-31" },
                             File.ReadAllLines(Path.Combine(RemovableDrive.Folder, "Settings.dat")));
            }
            finally
            {
                // The folder may not exist if the test failed before creating it.
                if (Directory.Exists(RemovableDrive.Folder))
                {
                    Directory.Delete(RemovableDrive.Folder, true);
                }
                // The drive folder is static, so it is cleared so that other tests do not see this
                // folder.
                RemovableDrive.Folder = null;
            }
        }

        [Fact]
        public void InternationalSettings_SetTheLanguageInTheSettingsAndTheThreadsCulture()
        {
            try
            {
                var shell = Open(typeof(InternationalSettingsWizardDefinition));
                var page = (PageInternationalSettingsViewModel)shell.ActiveItem;
                // The location is selected by its index in the page's list of resource texts.
                page.SelectedLocationIndex = page.Locations.IndexOf(Fleetviewer.ofvGermany);
                shell.Next();

                Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
                Assert.Equal("de-DE", Setting("Language"));
                Assert.Equal("de-DE", AppConfiguration.Settings.Language);
                // Saving the language sets the file, the in-memory settings and the thread's UI
                // culture.
                Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
                // the next run starts on the language chosen
                page = (PageInternationalSettingsViewModel)Open(typeof(InternationalSettingsWizardDefinition)).ActiveItem;
                Assert.Equal(Fleetviewer.ofvGermany, page.SelectedLocation);
                Assert.Equal(page.Locations.IndexOf(Fleetviewer.ofvGermany), page.SelectedLocationIndex);
            }
            finally
            {
                // Resets the file, the in-memory setting and the culture, so later tests compare
                // resource texts in en-GB.
                SetSetting("Language", "en-GB");
                AppConfiguration.Settings.Language = "en-GB";
                Fenmerex.OFV.Resources.Utils.SetCulture("en-GB");
            }
        }

        [Fact]
        public void LicenceInfo_ShowsTheDongleModelsSerialAndExpiry()
        {
            var shell = Open(typeof(LicenceInfoWizardDefinition));
            // The page embeds a dialog view model, which holds the displayed licence values.
            var dialog = (LicenceInfoDialogPageViewModel)((PageEmbeddedDialogViewModel)shell.ActiveItem).Dialog;
            var dongle = IoC.Get<IDongleModel>();

            Assert.Equal(dongle.SerialNumber, dialog.DongleNumber);
            // The expiry is shown as a short date in the current culture.
            Assert.Equal(dongle.ExpiryDate.ToShortDateString(), dialog.ExpiryDate);
        }

        [Fact]
        public void ReminderReportSettings_RefuseAmberNotBeyondGreen_AndStoreTheLimits()
        {
            // The four stored limits as strings, in the column order used by the restoring UPDATE.
            var before = IoC.Get<IBackupReminderDP>().GetReminderReportSettingsFormatted();
            try
            {
                var shell = Open(typeof(VUCardReminderReportSettings));
                var page = (PageDataEntryViewModel)shell.ActiveItem;
                Assert.Equal(before.Item1, page.Value1);
                var model = (IDataEntry)ModelOf(page);
                // A second value equal to the first is refused with the red-values message.
                Assert.Equal(Tuple.Create(false, Fleetviewer.RedValuesMustBeLargerThan), model.Validate("14", "14", "30", "60"));
                // A value that is not a number is also refused.
                Assert.False(model.Validate("14", "x", "30", "60").Item1);

                page.Value1 = "14";
                page.Value2 = "28";
                page.Value3 = "30";
                page.Value4 = "60";
                // Valid limits are saved and the finished page is shown.
                shell.Next();

                Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
                Assert.Equal(Tuple.Create("14", "28", "30", "60"), IoC.Get<IBackupReminderDP>().GetReminderReportSettingsFormatted());
            }
            finally
            {
                // The UPDATE has no WHERE clause, so every row of the settings table gets the
                // remembered values.
                Sql("UPDATE tblReminderSettings SET CardGreen = @p0, CardAmber = @p1, VUGreen = @p2, VUAmber = @p3", before.Item1, before.Item2, before.Item3, before.Item4);
            }
        }

        [Fact]
        public void FirstRun_StandAlone_Language_Database_AdminPassword_BackupFrequency()
        {
            var before = Sql("SELECT BackupFrequencyID FROM tblBackupFrequency WHERE Selected = 1");
            var server = AppConfiguration.Settings.ServerLocation;
            try
            {
                // The named FirstRun registration is the start-up sequence wizard. Activating the
                // shell shows its first page.
                var shell = new WizardShellViewModel(_container.Resolve<IStartUpSequenceWizard>("FirstRun"));
                ((IActivate)shell).Activate();
                Assert.IsType<PageDisplayStartupMessageViewModel>(shell.ActiveItem);
                shell.Next();
                var language = (PageInternationalSettingsViewModel)shell.ActiveItem;
                language.SelectedLocationIndex = language.Locations.IndexOf(Fleetviewer.ofvUnitedKingdom);
                shell.Next();
                ((AutoAdvancePage)shell.ActiveItem).Run();
                var database = (PageDatabaseSelectViewModel)shell.ActiveItem;
                database.Server = true;
                database.SelectedServer = server;
                shell.Next();

                var password = (PageChangeAdminPasswordViewModel)shell.ActiveItem;
                // The password page is given admin in both boxes.
                var view = Attach(password, "admin", "admin");
                shell.Next();
                // That choice is refused: Next leaves the same page active.
                Assert.Same(password, shell.ActiveItem);
                view.Password1 = view.Password2 = "First-1";
                // The page checks its own Password as well as the view's two boxes, so all three
                // are set.
                password.Password = "First-1";
                shell.Next();
                Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblUser WHERE UserName = 'admin' AND Password = 'First-1'"));

                // Choosing frequency id 2 moves on to the feedback page.
                SelectOne<IBackupFrequencyDTO>(shell, 2);
                // the feedback page moves on by itself: the vendor is not reachable here
                Assert.False(((IInstallerFeedback)IoC.Get<IStartupSequence>()).CanPingDRADAVIK());
                Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
                Assert.Equal(2, Sql("SELECT BackupFrequencyID FROM tblBackupFrequency WHERE Selected = 1"));
                Assert.Equal("en-GB", Setting("Language"));
            }
            finally
            {
                // The admin password and the frequency flag are put back for later tests.
                Sql("UPDATE tblUser SET Password = 'admin' WHERE UserName = 'admin'");
                Sql("UPDATE tblBackupFrequency SET Selected = CASE WHEN BackupFrequencyID = @p0 THEN 1 ELSE 0 END", before);
            }
        }

        [Fact]
        public void FirstRun_LocalUpgrade_TakesTheOldLanguage_KeepsTheServerFrequencyAndAChangedPassword()
        {
            // The machine's uninstall entry for the earlier installation. Writing under
            // HKEY_LOCAL_MACHINE needs administrative rights.
            const string key = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\DRADAVIK Fleet Viewer";
            var frequency = Sql("SELECT BackupFrequencyID FROM tblBackupFrequency WHERE Selected = 1");
            // The first-run pages read these two values to take over the earlier installation's
            // settings.
            Registry.SetValue(key, "InstallationKey", "2");
            Registry.SetValue(key, "Language", "7");
            // The password is changed beforehand so the test can show the run leaves it alone.
            Sql("UPDATE tblUser SET Password = 'Kept-1' WHERE UserName = 'admin'");
            try
            {
                var shell = new WizardShellViewModel(_container.Resolve<IStartUpSequenceWizard>("FirstRun"));
                ((IActivate)shell).Activate();
                shell.Next();
                // With these registry values, the page after the message is the extended language
                // page.
                Assert.IsType<PageInternationalSettingsExtViewModel>(shell.ActiveItem);
                // each page takes the old installation's value when its view loads, and moves on
                for (var i = 0; i < 4; i++)
                {
                    // Each call runs the page's view-loaded hook with no view. The page takes the
                    // earlier value and moves on, four pages in turn.
                    shell.ActiveItem.GetType().GetMethod("OnViewLoaded", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(shell.ActiveItem, new object[] { null });
                }

                Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
                Assert.Equal("de-DE", Setting("Language"));
                // The server setting in the file is unchanged and still matches the in-memory
                // value.
                Assert.Equal(AppConfiguration.Settings.ServerLocation, Setting("ServerLocation"));
                Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblUser WHERE UserName = 'admin' AND Password = 'Kept-1'"));
                Assert.Equal(frequency, Sql("SELECT BackupFrequencyID FROM tblBackupFrequency WHERE Selected = 1"));
            }
            finally
            {
                // InstallationKey is reset to 1, and the admin password and language are reset as
                // in the other tests.
                Registry.SetValue(key, "InstallationKey", "1");
                Sql("UPDATE tblUser SET Password = 'admin' WHERE UserName = 'admin'");
                SetSetting("Language", "en-GB");
                AppConfiguration.Settings.Language = "en-GB";
                Fenmerex.OFV.Resources.Utils.SetCulture("en-GB");
            }
        }

        #region Helpers

        /// <summary>
        /// For example clerk3_1234567. The _id suffix lets Dispose remove it.
        /// </summary>
        private string Clerk(int n)
        {
            return "clerk" + n + "_" + _id;
        }

        /// <summary>
        /// The option picks one entry point of a definition that has several, such as drivers (0)
        /// or vehicles (1).
        /// </summary>
        private static WizardShellViewModel Open(Type wizard, int? option = null)
        {
            return Wizards.Open(WizardGroup.Admin, wizard, option);
        }

        /// <summary>
        /// Single throws unless exactly one listed item has the id. Next then moves past the list
        /// page.
        /// </summary>
        private static void SelectOne<T>(WizardShellViewModel shell, int id) where T : class, IIdentifiable
        {
            var page = (PageSelectItemViewModel<T>)shell.ActiveItem;
            page.SelectedItem = page.DataCollection.Single(item => item.Id == id);
            shell.Next();
        }

        /// <summary>The password boxes of the page's view, as the view hands them over when it is loaded.</summary>
        private static PasswordView Attach(object page, string password1, string password2)
        {
            var view = new PasswordView();
            // The page's non-public view-loaded hook gets the fake view. The page keeps it, so
            // password changes made after this call are seen when it validates.
            page.GetType().GetMethod("OnViewLoaded", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { view });
            view.Password1 = password1;
            view.Password2 = password2;
            return view;
        }

        /// <summary>
        /// Walks up the base types because, with DeclaredOnly, each type's own private _model is
        /// found wherever it is declared. Returns null if no type declares it.
        /// </summary>
        private static object ModelOf(object page)
        {
            for (var type = page.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField("_model", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(page);
                }
            }
            return null;
        }

        private static string SettingsPath()
        {
            // The settings file sits beside the assembly that defines AppConfiguration.
            return Path.Combine(Path.GetDirectoryName(typeof(AppConfiguration).Assembly.Location), AppConfiguration.SettingsFileName);
        }

        private static string Setting(string key)
        {
            // Reads the value of the add element under Settings with the given key. Single throws
            // if the key is missing or repeated.
            return XDocument.Load(SettingsPath()).Root.Element("Settings").Elements("add").Where(e => (string)e.Attribute("key") == key).Select(e => (string)e.Attribute("value")).Single();
        }

        private static void SetSetting(string key, string value)
        {
            var document = XDocument.Load(SettingsPath());
            // Only the value attribute of that one element changes, then the whole file is saved
            // back.
            document.Root.Element("Settings").Elements("add").Single(e => (string)e.Attribute("key") == key).SetAttributeValue("value", value);
            document.Save(SettingsPath());
        }

        private static int Sql(string text, params object[] values)
        {
            using (var connection = Wizards.Connection())
            using (var command = new SqlCommand(text, connection))
            {
                for (var i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar() ?? 0);
            }
        }

        #endregion

        /// <summary>
        /// Implements IHasPassword with plain properties, in place of the view's password boxes.
        /// </summary>
        private sealed class PasswordView : IHasPassword
        {
            public string Password1 { get; set; }

            public string Password2 { get; set; }
        }

        /// <summary>The view models' auto-advance page, its action run at once rather than on a task when its (WPF) view loads.</summary>
        public sealed class AutoAdvancePage : PageAutoAdvanceViewModel
        {
            /// <summary>
            /// Passes the model and view context straight to the base page.
            /// </summary>
            public AutoAdvancePage(IPerformAction model, IPageViewContext pageViewContext)
                : base(model, pageViewContext)
            {
            }

            /// <summary>
            /// DoAction then AfterAction run on the calling thread, so the shell shows the next
            /// page before Run returns.
            /// </summary>
            public void Run()
            {
                DoAction();
                AfterAction();
            }
        }
    }
}
