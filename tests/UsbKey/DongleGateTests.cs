/*
 * The test class is both the window manager handed to AppComposition.Compose and an IHandle for
 * CloseMainWindowMessage subscribed via EA. Every model the code shows therefore lands in _shown,
 * and every close request increments _closes. Calling Admin on the main menu with no key attached
 * must show exactly one dialog shell, whose private _definition is the dongle wizard, and must not
 * ask the main window to close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Caliburn.Micro;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Host.Application;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Dongle;
using Xunit;

namespace OFV.Tests.UsbKey
{
    /// <summary>
    /// The woven [DongleCheck] of a main-menu command, in the client's container as its start composes it, with the
    /// Sentinel stand-in (no key attached); the user closes the wizard shown.
    /// </summary>
    public class DongleGateTests : IWindowManager, IHandle<CloseMainWindowMessage>
    {
        private readonly List<object> _shown = new List<object>();
        private int _closes;

        [Fact]
        public void MenuCommandWithNoKey_OpensTheNoDongleWizard_AndSkipsTheCommand()
        {
            AppComposition.Compose(AppDomain.CurrentDomain.BaseDirectory, this);
            EA.Subscribe(this);

            new MainMenuViewModel().Admin();

            var shell = Assert.IsType<DialogWizardShellViewModel>(_shown.Single());
            // _definition is private on WizardShellViewModel, so reflection reads it from the
            // shell.
            var wizard = typeof(WizardShellViewModel).GetField("_definition", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shell);
            Assert.IsType<DongleWizardDefinition>(wizard);
            Assert.Equal(0, _closes);
        }

        public bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            _shown.Add(rootModel);
            // Returning null reports the dialog as closed with no result, as when the user closes
            // the wizard.
            return null;
        }

        public void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            _shown.Add(rootModel);
        }

        public void ShowPopup(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            _shown.Add(rootModel);
        }

        public void Handle(CloseMainWindowMessage message)
        {
            _closes++;
        }
    }
}
