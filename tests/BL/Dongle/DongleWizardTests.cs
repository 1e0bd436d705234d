/*
 * Drives each dongle wizard through its pages as a user would and checks the page it ends on. The
 * constructor composes the client through the Wizards helper. Show resolves a named dialog shell,
 * and Refused enters an activation code, runs the queued action and checks the failure page. The
 * expired-key test also seeds a user and two downloads, walks the export branch into a temporary
 * folder, and swaps in DialogPlatform and an event subscription to watch how Finish closes the
 * dialog. Its finally block restores the platform provider and removes the rows and the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using OFV.Tests.BL.Help;
using Microsoft.Practices.Unity;
using Xunit;
using IoC = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;

namespace OFV.Tests.BL.Dongle
{
    /// <summary>
    ///     The dongle wizards as the dongle gate opens them by name, with the client's models on the USB-key
    ///     code and the Sentinel stand-in, which reports no key attached: every activation code is refused, none is made.
    /// </summary>
    public class DongleWizardTests : IHandle<CloseMainWindowMessage>
    {
        /// <summary>
        /// Counts CloseMainWindowMessage deliveries; only the expired-key test subscribes this
        /// instance, so after its single Finish the count must be 1.
        /// </summary>
        private int _closes;

        public DongleWizardTests()
        {
            // xUnit builds a new instance for every test, so this runs before each one; the IoC
            // lookups in the tests resolve through what it composes.
            Wizards.Compose();
        }

        public void Handle(CloseMainWindowMessage message)
        {
            _closes++;
        }

        [Fact]
        public void NoDongle_AsksForTheKey_AndEndsRefusedWhileNoneIsAttached()
        {
            var shell = Show("NoDongle");
            var problem = (PageDongleProblemViewModel)shell.ActiveItem;
            Assert.Equal(Fleetviewer.DongleDetectionFailedPleaseInsertDongleInto, problem.Description);

            // With no key attached, Next keeps the same problem page and only swaps its text from
            // the "insert into" prompt to the shorter "insert" prompt.
            shell.Next();

            Assert.Same(problem, shell.ActiveItem);
            // The model is queried directly as well: with no key attached the status is
            // InvalidKey.
            Assert.Equal(USBKeyFoundStatusEnum.InvalidKey, IoC.Get<IDongleModel>().CheckValidDonglePresent());
            Assert.Equal(Fleetviewer.DongleDetectionFailedPleaseInsertDongle, problem.Description);
            // Finishing is allowed, but FinishState stays false, so the wizard closes as a
            // failure.
            Assert.True(problem.CanFinish);
            Assert.False(problem.FinishState);
        }

        [Theory]
        [InlineData("ActivateDongle", typeof(IActivateDongleWizardDefinitionAD))]
        [InlineData("DongleOvercooked", typeof(IOverCookedDongleWizardDefinitionAD))]
        public void C53_Activate_AnInvalidCodeIsRefused_AndTheWizardEndsUnsuccessful(string wizard, Type variant)
        {
            // Each variant is opened two ways, by name as the gate does and by resolving its
            // definition type and starting it; both must reach the activation page and be refused.
            foreach (var open in new Func<WizardShellViewModel>[] { () => Show(wizard), () => Wizards.Start((IWizardDefinition)IoC.Get<IUnityContainer>().Resolve(variant)) })
            {
                var shell = open();
                var activation = Assert.IsType<PageDongleActivationViewModel>(shell.ActiveItem);
                // An empty code keeps Next disabled; Refused checks that typing a code enables it.
                Assert.False(activation.CanNext);
                Refused(shell, activation);
            }
        }

        [Fact]
        public void NearlyExpired_TellsTheDaysLeft_ThenOffersTheActivation()
        {
            foreach (var open in new Func<WizardShellViewModel>[] { () => Show("DongleNearlyExpired"),
                () => Wizards.Start(IoC.Get<IDongleNearlyExpiredWizardDefinitionAD>()) })
            {
                var shell = open();
                // The first page is plain text; Next moves on to the activation page.
                Assert.IsType<PageSimpleTextViewModel>(shell.ActiveItem);
                shell.Next();
                Refused(shell, (PageDongleActivationViewModel)shell.ActiveItem);
            }
        }

        [Fact]
        public void Expired_ReactivationIsRefused_ExportAllDataWritesEveryDownloadAfterTheChallenge()
        {
            var shell = Show("DongleExpired");
            shell.Next();
            var options = (PageDongleExpiredOptionsViewModel)shell.ActiveItem;
            // Reactivation is preselected, so this first pass goes straight to activation and is
            // refused.
            Assert.True(options.ReactivateOptionChecked);
            shell.Next();
            Refused(shell, (PageDongleActivationViewModel)shell.ActiveItem);

            // A fresh folder name per run, so files exported by another run never mix in.
            var folder = Path.Combine(Path.GetTempPath(), "ofv-dongle-" + Guid.NewGuid().ToString("N"));
            // The upper bound stays below int.MaxValue, so id + 1 for the second download cannot
            // overflow.
            var id = new Random().Next(1000000, int.MaxValue - 10);
            // The export runs under an Admin principal whose name matches the user row inserted
            // next.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("keyholder"), new[] { UserType.Admin.ToString() });
            // The user is deleted before it is inserted so a leftover row from an earlier run
            // cannot clash; the two downloads carry different bytes so each written file can be
            // matched to its row.
            Wizards.Sql("DELETE FROM tblUser WHERE UserName = 'keyholder'; INSERT INTO tblUser (UserID, UserName, Password, UserType) VALUES (@id, 'keyholder', 'Key-42', 0);" +
                "INSERT INTO tblDownloadFile (DownloadFileID, FileName, DownloadDate, FileType, FileData) VALUES (@id, 'C_card.DDD', @d, 0, @a), (@id2, 'speed.DDD', @d, 2, @b)",
                "@id", id, "@id2", id + 1, "@d", DateTime.Today, "@a", new byte[] { 1, 2 }, "@b", new byte[] { 3 });
            try
            {
                // A new shell, because the first one already ended on its finish page.
                shell = Show("DongleExpired");
                shell.Next();
                ((PageDongleExpiredOptionsViewModel)shell.ActiveItem).ClearReactivateOption();
                // With reactivation cleared, the export branch is taken, and it asks for
                // credentials first.
                shell.Next();
                var challenge = (PageUserChallengeViewModel)shell.ActiveItem;
                var export = (IExportAllData)Wizards.ModelOf(challenge);
                // A password one character short is rejected, and running the export before a
                // valid challenge throws InvalidOperationException.
                Assert.False(export.IsValidUser("keyholder", "Key-4"));
                Assert.Throws<InvalidOperationException>(() => export.DoAction());
                challenge.Username = "keyholder";
                challenge.Password = "Key-42";
                shell.Next();
                // The folder must exist before the browse page accepts it.
                Directory.CreateDirectory(folder);
                ((PageBrowseForFolderViewModel)shell.ActiveItem).SelectedFolder = folder;
                shell.Next();
                // Runs the queued export; if an exception page appears instead, its summary and
                // detail become the failure message.
                Wizards.Run(shell);
                var ex = shell.ActiveItem as PageAnExceptionHasOccurredViewModel;
                Assert.True(ex == null, ex == null ? "" : ex.ExceptionSummary + ex.ExceptionDetail);

                Assert.Equal(Fleetviewer.DataHasBeenExportedToThe, Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem).Description);
                // Each download is written under its stored file name, with its bytes unchanged.
                Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(Path.Combine(folder, "C_card.DDD")));
                Assert.Equal(new byte[] { 3 }, File.ReadAllBytes(Path.Combine(folder, "speed.DDD")));

                // Finish: the key is still expired, so the dialog doesn't end successfully (the gate refuses the
                // command) and the client is closed, as after a refused activation
                var dialog = new DialogPlatform();
                // Close actions now write into dialog.Result, so the dialog's outcome can be read
                // after Finish.
                PlatformProvider.Current = dialog;
                // Subscribing makes Handle count the close message that Finish publishes.
                Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.EA.Subscribe(this);
                shell.Finish();
                // NotEqual(true) accepts both false and null.
                Assert.NotEqual(true, dialog.Result);
                Assert.Equal(1, _closes);
            }
            finally
            {
                // Restored here so that later tests do not close dialogs into this test's
                // recorder.
                PlatformProvider.Current = new DefaultPlatformProvider();
                // The same ids drawn above, so only this run's rows are removed.
                Wizards.Sql("DELETE FROM tblDownloadFile WHERE DownloadFileID IN (@id, @id2); DELETE FROM tblUser WHERE UserName = 'keyholder'", "@id", id, "@id2", id + 1);
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        /// <summary>A code entered, checked against the (absent) key and refused: the finish page reports the failure.</summary>
        private static void Refused(WizardShellViewModel shell, PageDongleActivationViewModel activation)
        {
            // Any non-empty code enables Next; with the key absent, the check refuses it whatever
            // its value.
            activation.ActivationCode = "ABCD-EFGH-1234-5678";
            Assert.True(activation.CanNext);
            shell.Next();
            // Executes the action page that Next queued, which then moves the shell to its finish
            // page.
            Wizards.Run(shell);

            var finish = Assert.IsType<PageFinishedViewModel>(shell.ActiveItem);
            Assert.False(finish.FinishState);
            Assert.Equal(Fleetviewer.AnErrorHasOccurredWhenRunning, finish.Description);
            // The model behind the finish page agrees with the page and reports no success.
            Assert.False(((IFinishedModel)Wizards.ModelOf(finish)).FinishIsSuccess);
        }

        /// <summary>Records the result a wizard closes its dialog with.</summary>
        private sealed class DialogPlatform : DefaultPlatformProvider, IPlatformProvider
        {
            /// <summary>
            /// Null until a close action runs; it then holds the dialogResult captured for it.
            /// </summary>
            public bool? Result;

            /// <summary>
            /// The method hides the base one; because the class lists IPlatformProvider again, the
            /// interface maps to this version, so callers through the interface get the recording
            /// action.
            /// </summary>
            public new System.Action GetViewCloseAction(object viewModel, System.Collections.Generic.ICollection<object> views, bool? dialogResult)
            {
                return () => Result = dialogResult;
            }
        }

        /// <summary>The wizard the dongle gate shows for a key state, by its name.</summary>
        private static WizardShellViewModel Show(string name)
        {
            // Resolves the DialogWizardShellViewModel registered under the given name, for example
            // "NoDongle", and starts it.
            return Wizards.Start(IoC.Get<IUnityContainer>().Resolve<DialogWizardShellViewModel>(name));
        }
    }
}
