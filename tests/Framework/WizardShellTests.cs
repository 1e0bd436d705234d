/*
 * Drives the wizard shell view models end to end through the container that WizardHost sets up. A
 * test opens a group's menu through IoC, picks a wizard with Choose, moves with Next, Previous,
 * Finish or Cancel, then checks ActiveItem, the recorded dialogs and messages, and which model
 * instance a page holds. Each test builds a new WizardHost with its roles before anything is
 * resolved, and registers its test models before the shell needs them. ModelOf reads a page's
 * private _model by reflection so tests can compare model identity across pages and passes.
 */
using System;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Maintenance;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Admin;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Maintenance;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Reports;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Microsoft.Practices.Unity;
using Xunit;

namespace OFV.Tests.Framework
{
    public class WizardShellTests
    {
        /// <summary>Opens a group's wizard menu as the main menu does.</summary>
        private static WizardShellViewModel OpenGroup(WizardGroup group)
        {
            // The group goes in as the named argument "wizardGroup". Activating the shell puts the
            // group's menu page in ActiveItem, which Choose reads.
            var shell = IoC.Get<WizardShellViewModel>("wizardGroup", group);
            ((Caliburn.Micro.IActivate)shell).Activate();
            return shell;
        }

        private static void Choose(WizardShellViewModel shell, Type wizard)
        {
            // The menu must be the active page. Single throws if the wizard is missing from the
            // list or appears twice.
            var menu = (PageWizardsMenuViewModel)shell.ActiveItem;
            menu.SelectedWizard = menu.Wizards.Single(w => w.Type == wizard);
        }

        private static object ModelOf(object page)
        {
            // Only finds _model if the page's own type declares it, since private fields of base
            // types are not returned this way. Otherwise GetField gives null and GetValue throws.
            return page.GetType().GetField("_model", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
        }

        [Fact]
        public void AdminMenuListsTheGroupsRootWizardsInOrderAndRefusesAdminOnlyOnesToOthers()
        {
            // A "Limited" user is not in the admin role.
            var host = new WizardHost("Limited");
            var shell = OpenGroup(WizardGroup.Admin);

            var menu = (PageWizardsMenuViewModel)shell.ActiveItem;
            Assert.Equal(
                new[]
                {
                    typeof(BackupFrequencyReminderWizardDefinition), typeof(AddUserWizardDefinition), typeof(EditUserWizardDefinition),
                    typeof(DeleteUserWizardDefinition), typeof(DatabaseSelectWizardDefinition), typeof(InternationalSettingsWizardDefinition),
                    typeof(LicenceInfoWizardDefinition), typeof(VUCardReminderReportSettings), typeof(DradavikToolConfigWizardDefinition),
                    typeof(ActivateDriverAndVehiclesWizardDefinition)
                },
                menu.Wizards.Select(w => w.Type));
            Assert.Equal(Fleetviewer.ofvAddUser, menu.Wizards[1].Name);

            Choose(shell, typeof(AddUserWizardDefinition));
            // Next on an admin-only wizard shows AdminOnlyDialogViewModel through the host and
            // leaves the menu active.
            shell.Next();

            Assert.IsType<AdminOnlyDialogViewModel>(host.Dialogs.Single());
            Assert.Same(menu, shell.ActiveItem);
        }

        [Fact]
        public void WizardRunsForwardAndBackToFinishWithTheRegisteredModel()
        {
            var host = new WizardHost("Limited");
            // Registered before the shell resolves the wizard. Selected is static, so it is
            // cleared to keep other runs from leaking into the final assertion.
            host.Container.RegisterType<IBackupFrequencyReminder, TestBackupFrequencyReminder>();
            TestBackupFrequencyReminder.Selected.Clear();
            var shell = OpenGroup(WizardGroup.Admin);
            Choose(shell, typeof(BackupFrequencyReminderWizardDefinition));

            shell.Next();
            var options = (PageInitialValueRadioArrayViewModel)shell.ActiveItem;
            // With the test model's frequency of 2, the page starts on Weekly.
            Assert.Equal(Fleetviewer.Weekly, options.SelectedOption.Text);
            options.OptionSelected(options.Options.Single(o => o.Text == Fleetviewer.Monthly));
            shell.Next();
            Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
            Assert.True(shell.CanFinish);
            Assert.False(shell.CanNext);

            // Going back keeps the same page instance and its Monthly choice.
            shell.Previous();
            Assert.Same(options, shell.ActiveItem);
            Assert.Equal(Fleetviewer.Monthly, options.SelectedOption.Text);
            shell.Previous();
            Assert.IsType<PageWizardsMenuViewModel>(shell.ActiveItem);
            // Re-entering from the menu builds a new options page.
            shell.Next();
            var again = (PageInitialValueRadioArrayViewModel)shell.ActiveItem;
            Assert.NotSame(options, again);
            again.OptionSelected(again.Options.Single(o => o.Text == Fleetviewer.Never));
            shell.Next();
            shell.Finish();

            // Selected holds the choice of each forward pass, Monthly from the first and Never
            // from the second, and Finish publishes exactly one WizardFinishedMessage.
            Assert.Equal(new[] { Fleetviewer.Monthly, Fleetviewer.Never }, TestBackupFrequencyReminder.Selected);
            Assert.Single(host.Messages.OfType<WizardFinishedMessage>());
        }

        [Fact]
        public void OptionWizardRunsTheChosenSubWizardWithOneModelForItsPages()
        {
            var host = new WizardHost("Limited");
            // Both report interfaces map to the same test class; the radio page's choice decides
            // which one a path uses.
            host.Container.RegisterType<IMissingCardDownloadsReportDetailed, TestMissingCardDownloadsReport>();
            host.Container.RegisterType<IMissingCardDownloadsReportSummary, TestMissingCardDownloadsReport>();
            var shell = OpenGroup(WizardGroup.Reports);
            Choose(shell, typeof(MissingCardDowloadsReportWizardDefinition));
            shell.Next();

            var radio = (PageRadioArrayViewModel)shell.ActiveItem;
            Assert.Equal(new[] { Fleetviewer.MissingCardDownloadReportDetailed, Fleetviewer.MissingCardDownloadReportSummary }, radio.Options.Select(o => o.Text));
            // Options[1] is the summary report.
            radio.SelectedOption = radio.Options[1];
            shell.Next();
            var range = (PageDateRangeViewModel)shell.ActiveItem;
            range.FromDate = new DateTime(2024, 1, 1);
            range.ToDate = new DateTime(2024, 1, 31);
            shell.Next();
            var notes = shell.ActiveItem;
            // The range and notes pages hold the same model instance, and the ToDate set on the
            // range page reached it.
            var report = (TestMissingCardDownloadsReport)ModelOf(range);
            Assert.IsType<PageReportNotesViewModel>(notes);
            Assert.Same(report, ModelOf(notes));
            Assert.Equal(new DateTime(2024, 1, 31), report.ToDate);

            shell.Previous();
            Assert.Same(range, shell.ActiveItem);
            shell.Previous();
            Assert.Same(radio, shell.ActiveItem);
            // After going back and choosing the detailed report, the date page holds a different
            // model instance, then Cancel publishes one WizardCancelledMessage.
            radio.SelectedOption = radio.Options[0];
            shell.Next();
            Assert.IsType<PageDateRangeViewModel>(shell.ActiveItem);
            Assert.NotSame(report, ModelOf(shell.ActiveItem));
            shell.Cancel();
            Assert.Single(host.Messages.OfType<WizardCancelledMessage>());
        }

        [Fact]
        public void ShellStaysOnAPageThatFailsValidationAndFollowsThePagesAutoMessages()
        {
            var host = new WizardHost("Limited");
            // Only the detailed model is registered. The second Next leaves the radio page on its
            // default choice.
            host.Container.RegisterType<IMissingCardDownloadsReportDetailed, TestMissingCardDownloadsReport>();
            var shell = OpenGroup(WizardGroup.Reports);
            Choose(shell, typeof(MissingCardDowloadsReportWizardDefinition));
            shell.Next();
            shell.Next();
            var range = (PageDateRangeViewModel)shell.ActiveItem;
            range.FromDate = new DateTime(2024, 2, 1);
            range.ToDate = new DateTime(2024, 1, 1);

            // From is after To, so Next keeps the range page and exposes the validation text.
            shell.Next();
            Assert.Same(range, shell.ActiveItem);
            Assert.Equal(Fleetviewer.TheToDateCannotBeBefore, shell.ValidationMessage);

            // With To now after From, the published AutoAdvanceWizardMessage moves forward as Next
            // would, and AutoPreviousWizardMessage moves back.
            range.ToDate = new DateTime(2024, 3, 1);
            EA.Publish(new AutoAdvanceWizardMessage());
            Assert.IsType<PageReportNotesViewModel>(shell.ActiveItem);
            EA.Publish(new AutoPreviousWizardMessage());
            Assert.Same(range, shell.ActiveItem);
        }

        [Fact]
        public void ExpiredDongleOpensByNameAndItsOptionsPageChoosesThePath()
        {
            var host = new WizardHost();
            host.Container.RegisterType<IActivateDongleModel, TestExpiredDongleModel>();
            host.Container.RegisterType<IExportAllData, TestExpiredDongleModel>();
            // Opened by the name "DongleExpired". The host only records the dialog, so the test
            // activates the shell itself.
            WM.ShowDialog<DialogWizardShellViewModel>("DongleExpired");
            var shell = (DialogWizardShellViewModel)host.Dialogs.Single();
            ((Caliburn.Micro.IActivate)shell).Activate();

            Assert.IsType<PageDongleExpiredViewModel>(shell.ActiveItem);
            shell.Next();
            var options = (PageDongleExpiredOptionsViewModel)shell.ActiveItem;
            // With the reactivate option cleared, Next goes to the user challenge page; Previous
            // returns to the same options page.
            options.ClearReactivateOption();
            shell.Next();
            Assert.IsType<PageUserChallengeViewModel>(shell.ActiveItem);
            shell.Previous();
            Assert.Same(options, shell.ActiveItem);
        }

        /// <summary>A shell whose user answers the start confirmation as told.</summary>
        private sealed class AnsweringShell : WizardShellViewModel
        {
            /// <summary>
            /// Records the confirmation text in Asked and answers with Answer, which is false until
            /// set, so the first start is declined.
            /// </summary>
            public AnsweringShell(IWizardDefinition wizardDefinition)
                : base(wizardDefinition)
            {
            }

            public bool Answer { get; set; }

            public string Asked { get; private set; }

            protected override bool ConfirmStart(string message)
            {
                Asked = message;
                return Answer;
            }
        }

        [Fact]
        public void WizardThatAsksFirstStartsOnlyWhenTheAdminConfirms()
        {
            var host = new WizardHost(UserType.Admin.ToString());
            host.Container.RegisterType<IDeleteOldData, TestDeleteOldData>();
            // Built directly rather than through OpenGroup so the ConfirmStart override is the one
            // used.
            var shell = new AnsweringShell(IoC.Get<IWizardDefinition>("wizardGroup", WizardGroup.Maintenance));
            ((Caliburn.Micro.IActivate)shell).Activate();
            Choose(shell, typeof(DeleteThirteenMonthsDataWizardDefinition));

            // Declined: the question was asked and the menu stays active.
            shell.Next();
            Assert.Equal(Fleetviewer.YouAreAboutToDeleteAll, shell.Asked);
            Assert.IsType<PageWizardsMenuViewModel>(shell.ActiveItem);

            // Confirmed: the user challenge page appears. The container built TestDeleteOldData
            // with MinimumAge.Thirteen for this wizard, and no admin-only dialog was shown to the
            // admin user.
            shell.Answer = true;
            shell.Next();
            Assert.IsType<PageUserChallengeViewModel>(shell.ActiveItem);
            Assert.Equal(MinimumAge.Thirteen, ((TestDeleteOldData)ModelOf(shell.ActiveItem)).MinimumAge);
            Assert.Empty(host.Dialogs);
        }
    }
}
