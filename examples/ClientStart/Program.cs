/*
 * Drives the client without a screen. Main composes the host with this object as its window
 * manager, subscribes it, resolves the main window panel and runs that panel's action once. Handle
 * answers credential requests from the two command-line arguments, and every window the host asks
 * for goes to Print instead of the screen. When the action yields a MainMenuViewModel, each group
 * action is called in a fixed order and then the menu's action runs once more as the logout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Host.Application;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Interfaces;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Microsoft.Practices.Unity;

namespace ClientStart
{
    /// <summary>
    ///     The client's start through the host's own composition: the login panel, the login of the user given on the
    ///     command line (its dongle check first), then the main menu's groups and the wizards each one lists. Windows
    ///     are printed instead of shown, and closed as cancelled.
    /// </summary>
    internal sealed class Program : IWindowManager, IHandle<RequestCredentialsMessage>
    {
        /// <summary>
        /// Exactly two entries, the user and then the password, because Main checks the count
        /// before building the program.
        /// </summary>
        private readonly string[] _credentials;

        private Program(string[] credentials)
        {
            _credentials = credentials;
        }

        private static int Main(string[] args)
        {
            // Exit code 2 means wrong usage. Every run that gets past this check returns 0,
            // whether or not the main menu was reached.
            if (args.Length != 2)
            {
                Console.WriteLine("usage: ClientStart USER PASSWORD");
                return 2;
            }
            var program = new Program(args);
            var container = AppComposition.Compose(AppDomain.CurrentDomain.BaseDirectory, program);
            EA.Subscribe(program);

            var panel = container.Resolve<IMainWindowPanelViewModel>();
            Console.WriteLine("Main window: {0} panel [{1}]", panel.GetType().Name, panel.ActionButtonText);
            var next = panel.DoAction();
            Console.WriteLine("After the login action: {0} panel [{1}]", next.GetType().Name, next.ActionButtonText);

            // Any other panel skips the groups and the logout.
            var menu = next as MainMenuViewModel;
            if (menu != null)
            {
                // The group actions are called in this array order. An exception from one of them
                // is not caught, so it ends the run before the later groups.
                foreach (var group in new System.Action[] { menu.Reports, menu.Export, menu.DataCentre, menu.DataViewer, menu.Maintenance, menu.Admin, menu.Help })
                {
                    group();
                }
                Console.WriteLine("Logout: {0} panel", menu.DoAction().GetType().Name);
            }
            return 0;
        }

        public void Handle(RequestCredentialsMessage message)
        {
            message.Username = _credentials[0];
            message.Password = _credentials[1];
        }

        /// <summary>
        /// Returning false makes every dialog read as cancelled; context and settings are ignored.
        /// </summary>
        public bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Print(rootModel);
            return false;
        }

        public void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Print(rootModel);
        }

        public void ShowPopup(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Print(rootModel);
        }

        /// <summary>
        /// Only a WizardShellViewModel is activated, which makes its first page the active item. A
        /// failure there is reported with the innermost exception's message and ends only this
        /// print, not the run. A wizards menu page also lists its wizards by name.
        /// </summary>
        private static void Print(object rootModel)
        {
            Console.WriteLine("Window: {0}", rootModel.GetType().Name);
            var shell = rootModel as WizardShellViewModel;
            if (shell == null)
            {
                return;
            }
            try
            {
                ((IActivate)shell).Activate();
            }
            catch (Exception e)
            {
                Console.WriteLine("  its first page cannot open here: {0}", e.GetBaseException().Message);
                return;
            }
            var page = (PageViewModel)shell.ActiveItem;
            Console.WriteLine("  page {0}: {1}", page.GetType().Name, page.Description);
            var wizardsMenu = page as PageWizardsMenuViewModel;
            if (wizardsMenu != null)
            {
                Console.WriteLine("  wizards: {0}", string.Join(", ", wizardsMenu.Wizards.Select(w => w.Name)));
            }
        }
    }
}
