/*
 * Each test composes the client's container from the assemblies in the test's base directory and
 * passes in _windows, which records every window shown and supplies the result a dialog returns.
 * The tests then check composition, the dongle gate on login, the main menu's wizard groups, the
 * first-run wizard and the exception path. The constructor deletes and re-inserts a user named
 * starter, and Dispose deletes that user again, so each test begins with exactly one such row. The
 * two Handle methods answer messages raised by the code under test: the credentials request is
 * filled with starter's name and password, and exception messages are kept in _errors.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Caliburn.Micro;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.Host.Application;
using Fenmerex.OFV.Modules.DataViewer.Contracts.DA;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Interfaces;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.Services.Plugins.Utils.Misc;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using OFV.Tests.BL;
using Xunit;

namespace OFV.Tests.Client
{
    /// <summary>
    ///     The client's start: the container the host's bootstrapper composes from the assemblies of its folder, with
    ///     a double only for the window manager (WPF); the login is tried for a user the test adds in the SQL
    ///     Server stand-in, with no USB key attached.
    /// </summary>
    public class ClientStartTests : IHandle<RequestCredentialsMessage>, IHandle<DisplayExceptionToUserMessage>, IDisposable
    {
        /// <summary>
        /// Assertions read Shown for the windows opened, in order, and tests set Result to choose
        /// what a shown dialog returns.
        /// </summary>
        private readonly WindowManagerDouble _windows = new WindowManagerDouble();
        /// <summary>
        /// Filled only by Handle(DisplayExceptionToUserMessage), so its contents are what the
        /// exception test asserts on.
        /// </summary>
        private readonly List<DisplayExceptionToUserMessage> _errors = new List<DisplayExceptionToUserMessage>();
        private readonly IUnityContainer _container;

        public ClientStartTests()
        {
            // Composition scans AppDomain's base directory, so every plug-in assembly a test
            // resolves must be deployed next to the test assembly.
            _container = AppComposition.Compose(AppDomain.CurrentDomain.BaseDirectory, _windows);
            EA.Subscribe(this);
            // The delete runs first so that a row left by an aborted earlier run cannot make a
            // second starter.
            Sql("DELETE FROM tblUser WHERE UserName = 'starter'");
            // The random ID, between 1,000,000 and int.MaxValue - 1, is bound as @p0 by Sql.
            Sql("INSERT INTO tblUser (UserID, UserName, Password, UserType) VALUES (@p0, 'starter', 'Start-1', 0)", new Random().Next(1000000, int.MaxValue));
        }

        public void Dispose()
        {
            Sql("DELETE FROM tblUser WHERE UserName = 'starter'");
        }

        [Fact]
        public void Compose_JoinsEveryPlugIn_AndOpensOnTheLoginPanel()
        {
            Assert.True(_container.IsRegistered<ISpeedViewerDataProvider>());
            Assert.True(_container.IsRegistered<IImportFileCollection>());
            // The key service is the real USBKeyFunctions, and Login_IsGatedByTheDongle relies on
            // it finding no attached key.
            Assert.IsType<USBKeyFunctions>(_container.Resolve<IUSBKeyFunctions>());
            // The no-dongle wizard is a named registration, so it resolves only under the name
            // "NoDongle".
            Assert.NotNull(_container.Resolve<DialogWizardShellViewModel>("NoDongle"));
            Assert.True(_container.IsRegistered<IUserLoginDP>());

            // The main window's first panel is the login panel, before anything has run.
            Assert.IsType<LoginViewModel>(_container.Resolve<IMainWindowPanelViewModel>());
        }

        [Fact]
        public void Login_IsGatedByTheDongle()
        {
            var login = _container.Resolve<IMainWindowPanelViewModel>();

            // no key attached: the no-dongle wizard instead of the login
            Assert.Same(login, login.DoAction());
            // Single also proves that exactly one window was shown, and because DoAction returned
            // the same panel, the main window stays on the login.
            Assert.IsType<DialogWizardShellViewModel>(_windows.Shown.Single());
        }

        [Fact]
        public void MainMenu_BehindTheDongleGate_OpensEachGroupsWizards_AndLogsOut()
        {
            var menu = _container.Resolve<MainMenuViewModel>();
            // the commands' bodies, past their dongle check
            var launch = typeof(MainMenuViewModel).GetMethod("LaunchWizard", BindingFlags.NonPublic | BindingFlags.Static);
            foreach (var group in new[] { WizardGroup.Admin, WizardGroup.DataCentre, WizardGroup.Help, WizardGroup.DataViewer, WizardGroup.Export, WizardGroup.Maintenance, WizardGroup.Reports })
            {
                launch.Invoke(null, new object[] { group });
                // Each launch appends its shell to Shown, so Last is the shell of the group just
                // launched.
                var shell = (WizardShellViewModel)_windows.Shown.Last();
                ((IActivate)shell).Activate();
                Assert.NotEmpty(((PageWizardsMenuViewModel)shell.ActiveItem).Wizards);
            }

            // Logging out from the menu returns the main window to the login panel.
            Assert.IsType<LoginViewModel>(menu.DoAction());
        }

        [Fact]
        public void FirstStartAfterAnInstallation_ShowsTheFirstRunWizard_UntilItHasFinished()
        {
            // Writing under HKEY_LOCAL_MACHINE needs administrator rights, so the test must run
            // elevated.
            const string key = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\DRADAVIK Fleet Viewer";
            // The previous value is kept so the finally block can restore it.
            var installation = Registry.GetValue(key, "InstallationKey", null);
            Registry.SetValue(key, "InstallationKey", "1");
            try
            {
                // Trace: the cancelled run shows the wizard and keeps the key, the successful run
                // shows it again and removes the key, and the third call finds no key and shows
                // nothing, which gives the count of 2 below.
                _windows.Result = false; // cancelled: shown again on the next start
                AppComposition.ShowFirstRun(_container);
                _windows.Result = true;
                AppComposition.ShowFirstRun(_container);
                AppComposition.ShowFirstRun(_container);

                Assert.Equal(2, _windows.Shown.Count);
                var shell = (WizardShellViewModel)_windows.Shown.Last();
                ((IActivate)shell).Activate();
                Assert.IsType<PageDisplayStartupMessageViewModel>(shell.ActiveItem);
                // A null result means the successful run deleted the InstallationKey value rather
                // than changing it.
                Assert.Null(Registry.GetValue(key, "InstallationKey", null));
            }
            finally
            {
                if (installation != null)
                {
                    Registry.SetValue(key, "InstallationKey", installation);
                }
            }
        }

        [Fact]
        public void AnExceptionNothingCaught_IsHandedOnToBeShown()
        {
            // Nothing catches this exception, so the test expects it to arrive at
            // Handle(DisplayExceptionToUserMessage) with its message unchanged.
            AppComposition.ShowException(new InvalidOperationException("Dongle has an error."));

            Assert.Equal("Dongle has an error.", _errors.Single().Message);
        }

        /// <summary>Stands for the main window, which shows the error to the user.</summary>
        public void Handle(DisplayExceptionToUserMessage message)
        {
            // Every message is kept, so Single in the exception test also proves the exception was
            // reported only once.
            _errors.Add(message);
        }

        /// <summary>Stands for the login view, which hands over what was typed.</summary>
        public void Handle(RequestCredentialsMessage message)
        {
            // The values match the row the constructor inserts, so a login attempt through this
            // handler checks a real user.
            message.Username = "starter";
            message.Password = "Start-1";
        }

        private static void Sql(string text, params object[] values)
        {
            using (var connection = Wizards.Connection())
            using (var command = new SqlCommand(text, connection))
            {
                for (var i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
