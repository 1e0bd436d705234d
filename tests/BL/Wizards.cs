/*
 * Runs the client's wizards in tests after Compose has built the client's container with a
 * window-manager double, so IoC resolves from it. Open and Start activate a wizard shell, Run
 * fires an auto-advance page's load step, and ModelOf reads a page's private model. Sql, Scalar
 * and Connection run parameterized SQL against the client's main database.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading;
using Caliburn.Micro;
using Fenmerex.OFV.Host.Application;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Xunit;
using IoC = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;

namespace OFV.Tests.BL
{
    /// <summary>Runs the wizards as the client does, in the container its start composes.</summary>
    internal static class Wizards
    {
        public static void Compose()
        {
            AppComposition.Compose(AppDomain.CurrentDomain.BaseDirectory, new WindowManagerDouble());
        }

        /// <summary>Opens a wizard from its group's menu; option wizards go on with the option given.</summary>
        public static WizardShellViewModel Open(WizardGroup group, Type wizard, int? option = null)
        {
            // Resolves the shell with the group as a named argument; after activation the group's
            // menu is its first page.
            var shell = IoC.Get<WizardShellViewModel>("wizardGroup", group);
            ((IActivate)shell).Activate();
            var menu = (PageWizardsMenuViewModel)shell.ActiveItem;
            // Single fails the test unless the menu lists the wizard type exactly once.
            menu.SelectedWizard = menu.Wizards.Single(w => w.Type == wizard);
            shell.Next();
            // The option is an index into the radio page's Options; 0 picks the first option.
            if (option.HasValue)
            {
                var radio = (PageRadioArrayViewModel)shell.ActiveItem;
                radio.SelectedOption = radio.Options[option.Value];
                shell.Next();
            }
            return shell;
        }

        public static WizardShellViewModel Start(IWizardDefinition wizard)
        {
            return Start(new WizardShellViewModel(wizard));
        }

        public static WizardShellViewModel Start(WizardShellViewModel shell)
        {
            ((IActivate)shell).Activate();
            return shell;
        }

        /// <summary>The auto-advance page runs its model's action when its view loads, then moves on.</summary>
        public static void Run(WizardShellViewModel shell)
        {
            var page = shell.ActiveItem;
            Assert.IsAssignableFrom<PageAutoAdvanceViewModel>(page);
            // OnViewLoaded is non-public, so it is invoked by reflection with a null argument.
            page.GetType().GetMethod("OnViewLoaded", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null });
            // Polls 400 times every 50 ms, about 20 seconds, until the shell moves to another
            // page, and returns either way.
            for (var i = 0; i < 400 && shell.ActiveItem == page; i++)
            {
                Thread.Sleep(50);
            }
        }

        public static object ModelOf(object page)
        {
            // DeclaredOnly with NonPublic sees private fields only on their declaring type, so
            // each base type is searched in turn. The most derived match wins, and null means no
            // type has a field with either name.
            for (var type = page.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(f => f.Name == "_model" || f.Name == "myModel");
                if (field != null)
                {
                    return field.GetValue(page);
                }
            }
            return null;
        }

        public static int Sql(string text, params object[] nameValuePairs)
        {
            // ExecuteScalar gives null when no rows come back, as after plain INSERT or DELETE
            // statements, so the result is 0.
            return Convert.ToInt32(Scalar(text, nameValuePairs) ?? 0);
        }

        public static object Scalar(string text, params object[] nameValuePairs)
        {
            using (var connection = Connection())
            using (var command = new SqlCommand(text, connection))
            {
                // Arguments come in name–value pairs, and the bound i + 1 drops an unpaired
                // trailing item.
                for (var i = 0; i + 1 < nameValuePairs.Length; i += 2)
                {
                    command.Parameters.AddWithValue((string)nameValuePairs[i], nameValuePairs[i + 1]);
                }
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>A connection to the main database the client's settings name.</summary>
        public static SqlConnection Connection()
        {
            // Uses SQL authentication with the configured user, on the server and database that
            // the settings name.
            return new SqlConnection(new SqlConnectionStringBuilder
            {
                DataSource = AppConfiguration.Settings.ServerLocation, InitialCatalog = AppConfiguration.Settings.MainDatabaseName,
                UserID = AppConfiguration.OFVSQLUser, Password = AppConfiguration.OFVSQLUserPassword
            }.ConnectionString);
        }
    }
}
