/*
 * Drives the Help wizards end to end through a wizard shell. Each test opens a wizard from the
 * Help group, steps through its pages with Next, Previous and Wizards.Run, and then checks the
 * active page's view model. The constructor replaces ShellStart.Start with a recorder, so every
 * process the wizards would launch lands in _started and nothing is actually started. The diagnose
 * test writes a Status.dat into a per-instance temp folder and points the static
 * RemovableDrive.Folder at it. Dispose resets that folder and deletes the directory.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Caliburn.Micro;
using DradavikTool;
using Fenmerex.OFV.BL.Plugins.App.Help;
using Fenmerex.OFV.Host.Application;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Help;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Xunit;
using IoC = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;

namespace OFV.Tests.BL.Help
{
    /// <summary>
    ///     The Help wizards from their definitions through the shell, with the models the client's composition
    ///     registers: the download tool's drive is a folder (stubs/DradavikTool), and the programs the shell would start
    ///     (mail client, PDF viewer) are recorded instead.
    /// </summary>
    public class HelpWizardTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own folder name. The
        /// directory is only created by the test that needs it.
        /// </summary>
        private readonly string _drive = Path.Combine(Path.GetTempPath(), "ofv-help-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Filled by ShellStart.Start in place of real launches; tests assert on its count and on
        /// each recorded FileName and UseShellExecute.
        /// </summary>
        private readonly List<ProcessStartInfo> _started = new List<ProcessStartInfo>();

        public HelpWizardTests()
        {
            Wizards.Compose();
            // Swapping the start delegate keeps the mail client and the PDF viewer from opening.
            // The Single() checks below depend on this list starting empty for each instance.
            ShellStart.Start = _started.Add;
        }

        public void Dispose()
        {
            // The static folder is cleared before the directory is deleted, so a later test
            // doesn't see a drive that points at a removed path.
            RemovableDrive.Folder = null;
            // Only the diagnose test creates the folder; the other tests reach Dispose without it.
            if (Directory.Exists(_drive))
            {
                Directory.Delete(_drive, true);
            }
        }

        [Fact]
        public void DiagnoseTool_WaitsForTheTool_ShowsItsErrorAndLastDownload_AndClearsTheErrorOnYes()
        {
            var shell = Wizards.Open(WizardGroup.Help, typeof(DiagnoseDradavikToolWizardDefinition));
            var plugIn = shell.ActiveItem;
            // No drive folder is set yet, so Next is refused and the plug-in page stays active
            // while the wizard waits for the tool.
            shell.Next();
            Assert.Same(plugIn, shell.ActiveItem);

            Directory.CreateDirectory(_drive);
            // The Error line decides whether a yes/no question is asked. The LastDownload and
            // LastDownloadStatus lines come back in the finish page's text.
            File.WriteAllLines(Path.Combine(_drive, "Status.dat"), new[] { "Error=NoCardDetected", "LastDownloadStatus=Unknown", "LastDownload=2026-01-05 08:00" });
            // The folder is set only after the refused Next, which shows that the wizard looks for
            // the drive again on the next Next.
            RemovableDrive.Folder = _drive;
            shell.Next();
            Wizards.Run(shell);

            var error = (PageSimpleRadioArrayViewModel)shell.ActiveItem;
            Assert.Equal(Fleetviewer.DradavikToolErrorNoCardDetected, error.Description);
            Assert.Equal(new[] { Fleetviewer.ofvYes, Fleetviewer.ofvNo }, error.Options);
            // Answering yes clears the error on the tool's side; the second diagnosis below checks
            // that the error is gone.
            error.SelectedOption = Fleetviewer.ofvYes;
            shell.Next();

            var finish = Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
            Assert.Contains("2026-01-05 08:00", finish.Description);
            Assert.Contains(Fleetviewer.DradavikToolLastDownloadStatusUnknown, finish.Description);
            // Previous returns the very same error page instance, not a rebuilt one.
            shell.Previous();
            Assert.Same(error, shell.ActiveItem);

            // the error is cleared from the tool: the next diagnosis finds none and asks nothing
            shell = Wizards.Open(WizardGroup.Help, typeof(DiagnoseDradavikToolWizardDefinition));
            // This second run reads the same Status.dat. With the error cleared, the page only
            // reports where the tool was found, offers no options and allows Next.
            shell.Next();
            Wizards.Run(shell);
            error = (PageSimpleRadioArrayViewModel)shell.ActiveItem;
            Assert.Equal(string.Format(Fleetviewer.DradavikToolFoundAt, _drive), error.Description);
            Assert.Empty(error.Options);
            Assert.True(error.CanNext);
        }

        [Fact]
        public void InstalledComponents_ListsTheProgramsAssembliesWithTheirVersions()
        {
            var shell = Wizards.Open(WizardGroup.Help, typeof(InstalledComponentsWizardDefinition));
            // The only page embeds a dialog, and the component list lives on that dialog's view
            // model.
            var dialog = (ToolsAndSettingsDialogPageViewModel)((PageEmbeddedDialogViewModel)shell.ActiveItem).Dialog;

            var component = dialog.InstalledComponents.Single(c => c.Name == "Fenmerex.OFV.BL.Plugins.App");
            // The expected version is read from the assembly that defines ShellStart, so that
            // assembly and the listed component must report the same version.
            Assert.Equal(typeof(ShellStart).Assembly.GetName().Version.ToString(), component.Version);
            Assert.Contains(dialog.InstalledComponents, c => c.Name == "Fenmerex.OFV.Modules.DataViewer");
            Assert.Equal(Environment.OSVersion.VersionString, dialog.OperatingSystemName);
        }

        [Fact]
        public void EmailSupport_StartsTheMailClientOnASupportRequest()
        {
            var shell = Wizards.Open(WizardGroup.Help, typeof(OpenEmailWizardDefinition));
            // The email wizard goes straight to its auto-advance page, which Run drives to the
            // end.
            Wizards.Run(shell);

            Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
            // Single fails if the wizard started nothing or started more than one program.
            var mail = _started.Single();
            Assert.StartsWith("mailto:", mail.FileName);
            // The subject must be escaped exactly as Uri.EscapeDataString escapes it; other
            // escaping fails this Contains.
            Assert.Contains("subject=" + Uri.EscapeDataString(Fleetviewer.DradavikSupportRequest), mail.FileName);
        }

        [Theory]
        [InlineData(typeof(ShowDradavikToolManualsWizardDefinition), "DRADAVIK_Tool_Manual.pdf")]
        [InlineData(typeof(ShowOfvManualsWizardDefinition), "OFV_Manual.pdf")]
        public void C48_ShowManual_FromTheHelpMenu_OpensTheShippedManualInThePdfViewer_AndFailsWhenItIsNotInstalled(Type wizard, string manual)
        {
            // The expected path is under Manuals beside the test binaries, and the wizard must
            // pass exactly this path to the shell.
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Manuals", manual);
            var shell = Wizards.Open(WizardGroup.Help, wizard);
            Wizards.Run(shell);

            Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
            Assert.Equal(file, _started.Single().FileName);
            // UseShellExecute lets the operating system choose the PDF viewer by file type.
            Assert.True(_started.Single().UseShellExecute);
            // The file's header is read as text only to confirm that the shipped manual is a PDF.
            Assert.StartsWith("%PDF", File.ReadAllText(file));

            // Renaming the manual makes it look uninstalled. The finally block moves it back, so
            // the other InlineData case and later runs still find it.
            File.Move(file, file + ".away");
            try
            {
                shell = Wizards.Open(WizardGroup.Help, wizard);
                Wizards.Run(shell);
                // A missing manual ends on the exception page. Because _started still holds only
                // the first run's entry, this run started nothing.
                Assert.IsType<PageAnExceptionHasOccurredViewModel>(shell.ActiveItem);
                Assert.Single(_started);
            }
            finally
            {
                File.Move(file + ".away", file);
            }
        }
    }
}
