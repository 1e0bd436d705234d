/*
 * Runs the data-centre import wizards end to end on files written into a per-instance temp folder,
 * which also serves as the removable drive and, in one test, the card reader folder. Tests move
 * through pages with Next, Previous and option choices and fire view-loaded hooks by reflection so
 * each page starts its work. They poll until background work reaches an expected page, then read
 * contents back from tblDownloadFile by file name and check which files are left on disk. The
 * constructor writes a card-style .DDD, a .TGD and a .txt with a random suffix; Dispose deletes
 * the whole folder.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Caliburn.Micro;
using DradavikTool;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DataCentre;
using Fenmerex.OFV.Host.Application;
using Fenmerex.OFV.PL.Contracts.Plugins.App.WizardDefinitions;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.DataCentre;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Microsoft.Practices.Unity;
using SmartCardReader;
using Xunit;
using IoC = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;

namespace OFV.Tests.BL.DataCentre
{
    /// <summary>
    ///     The Data Centre import wizards run from their definitions through the shell with the client's container,
    ///     on files a test writes; the chosen files must end up in the main database (SQL Server stand-in).
    /// </summary>
    public class ImportDataTests : IDisposable
    {
        /// <summary>
        /// The N format gives 32 hex digits without dashes, so each instance gets its own folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ofv-dc-" + Guid.NewGuid().ToString("N"));
        private readonly string _ddd, _tgd, _other;
        private readonly IUnityContainer _container;

        public ImportDataTests()
        {
            // Twelve hex digits make the file names and contents differ from run to run, so rows
            // stored by earlier runs do not match.
            var id = Guid.NewGuid().ToString("N").Substring(0, 12);
            _ddd = Write("C_20240115_0930_" + id + ".DDD", "driver card " + id);
            _tgd = Write("C_" + id + "_20240116_1000.TGD", "vehicle unit " + id);
            _other = Write("notes" + id + ".txt", "notes");
            // The drive folder is static and points at this folder, so the tool pages find these
            // files.
            RemovableDrive.Folder = _folder;
            _container = AppComposition.Compose(AppDomain.CurrentDomain.BaseDirectory, new WindowManagerDouble());
        }

        public void Dispose()
        {
            // Recursive, so subfolders written by a test, such as VU, go too.
            Directory.Delete(_folder, true);
        }

        [Theory]
        [InlineData(typeof(ImportDataWizardDefinition), WizardGroup.DataCentre)]
        [InlineData(typeof(ImportDataWizardDefinitionExt), WizardGroup.Ext)]
        public void ImportFromAFolder_StoresTheChosenFilesAndDeletesThem(Type wizard, WizardGroup group)
        {
            // The extended wizard is driven with all file types, so the .txt is chosen too. The
            // plain one uses legal types, which list only .DDD and .TGD.
            var all = group == WizardGroup.Ext;
            var chosen = all ? new[] { _ddd, _tgd, _other } : new[] { _ddd, _tgd };
            // Sorted because the database returns rows in no fixed order.
            var texts = chosen.Select(File.ReadAllText).OrderBy(t => t).ToList();
            var shell = Wizards.Open(group, wizard);
            ((PageBrowseForFolderExtViewModel)shell.ActiveItem).SelectedFolder = _folder;
            shell.Next();
            Choose(shell, all ? Fleetviewer.AllFileExtensions : Fleetviewer.LegalFileExtensions);
            var files = (PageMultiSelectItemViewModel<IDigitalFile>)shell.ActiveItem;
            Assert.Equal(all ? 3 : 2, files.DataCollection.Count);
            files.All();
            shell.Next();
            // Answering Yes leads to the progress page. The assertion on the folder then shows
            // that imported files are deleted from the drive.
            Choose(shell, Fleetviewer.ofvYes);

            Import(shell);

            Assert.Equal(Fleetviewer.DataHasBeenImported, shell.ActiveItem.Description);
            Assert.Equal(texts, Stored(chosen).OrderBy(t => t));
            // With legal types the .txt is never imported and stays; with all types nothing is
            // left.
            Assert.Equal(all ? new string[0] : new[] { _other }, Directory.GetFiles(_folder));
        }

        [Fact]
        public void BackToTheFileTypes_ListsAndStoresTheFilesOfTheNewChoice()
        {
            var texts = new[] { _ddd, _tgd, _other }.Select(File.ReadAllText).OrderBy(t => t).ToList();
            var shell = Wizards.Open(WizardGroup.DataCentre, typeof(ImportDataWizardDefinition));
            ((PageBrowseForFolderExtViewModel)shell.ActiveItem).SelectedFolder = _folder;
            shell.Next();
            Choose(shell, Fleetviewer.LegalFileExtensions);
            // Previous returns to the file-type page, and the new choice rebuilds the list with
            // all three files.
            shell.Previous();
            Choose(shell, Fleetviewer.AllFileExtensions);
            var files = (PageMultiSelectItemViewModel<IDigitalFile>)shell.ActiveItem;
            // Listed items are compared by their ToString, which is the file name.
            Assert.Equal(new[] { _ddd, _tgd, _other }.Select(Path.GetFileName).OrderBy(n => n), files.DataCollection.Select(f => f.Item.ToString()).OrderBy(n => n));
            files.All();
            shell.Next();
            Choose(shell, Fleetviewer.ofvYes);

            Import(shell);

            Assert.Equal(texts, Stored(_ddd, _tgd, _other).OrderBy(t => t));
        }

        [Fact]
        public void SmartCard_StoresTheInsertedCards_OrShowsThatNoCardIsThere()
        {
            CardReader.Folder = _folder;
            // The .txt is removed so only the two card files are in the reader folder.
            File.Delete(_other);
            var shell = Wizards.Open(WizardGroup.DataCentre, typeof(ImportDataFromSmartCardWizardDefinition));

            Import(shell);

            Assert.Equal(Fleetviewer.DataHasBeenImported, shell.ActiveItem.Description);
            Assert.Equal(new[] { File.ReadAllText(_ddd), File.ReadAllText(_tgd) }.OrderBy(t => t), Stored(_ddd, _tgd).OrderBy(t => t));
            // No copy of the card file is left in the temp download folder after the import.
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "OFV", "CardDownloads", Path.GetFileName(_ddd))));

            // This folder is never created, so no card is found.
            CardReader.Folder = Path.Combine(_folder, "empty");
            shell = Wizards.Open(WizardGroup.DataCentre, typeof(ImportDataFromSmartCardWizardDefinition));
            Loaded(shell.ActiveItem);
            // The progress page's background work ends on the exception page, whose detail holds
            // the no-card message.
            Until(() => shell.ActiveItem is PageAnExceptionHasOccurredViewModel);
            Assert.Contains(Fleetviewer.CannotFindValidSmartCardForDownload, ((PageAnExceptionHasOccurredViewModel)shell.ActiveItem).ExceptionDetail);
        }

        [Theory]
        [InlineData(typeof(ImportDataAutoDradavikToolWizardDefinition), WizardGroup.DataCentre)]
        [InlineData(typeof(ImportDataAutoDradavikToolWizardDefinitionExt), WizardGroup.Ext)]
        public void ImportFromTheTool_RetriesFailedTransfersAndListsTheFilesThatStillFail(Type wizard, WizardGroup group)
        {
            // An empty file in a VU subfolder, which the handler below fills in during its first
            // upload attempt.
            var late = Write(Path.Combine("VU", "C_20240117_0800_late" + Guid.NewGuid().ToString("N") + ".DDD"), "");
            var empty = Write("C_20240118_0800_empty.DDD", "");
            var texts = new[] { _ddd, _tgd }.Select(File.ReadAllText).ToList();
            var shell = Wizards.Open(group, wizard);

            Find(shell);
            Choose(shell, Fleetviewer.LegalFileExtensions);
            var files = (PageMultiSelectItemViewModel<IDigitalFile>)shell.ActiveItem;
            // Four legal files: the two card files, the late one and the empty one.
            Assert.Equal(4, files.DataCollection.Count);
            var attempts = new List<string>();
            ((IImportData)ModelOf(files)).ImportFileCollection.FileReadyForUpload += (sender, e) =>
            {
                attempts.Add(e.Name);
                if (e.Name == Path.GetFileName(late))
                {
                    File.WriteAllText(late, "completed by the tool");
                }
            };
            files.All();
            shell.Next();
            Choose(shell, Fleetviewer.ofvYes);

            Import(shell);

            var failed = (PageFailedFilesViewModel)shell.ActiveItem;
            Assert.Equal(new[] { Path.GetFileName(empty) }, failed.FailedFiles);
            // The empty file is tried four times and the late file twice, and only the empty one
            // ends up listed as failed.
            Assert.Equal(4, attempts.Count(a => a == Path.GetFileName(empty)));
            Assert.Equal(2, attempts.Count(a => a == Path.GetFileName(late)));
            shell.Next();
            // Moving past the failed-files page ends with the not-successful message.
            Assert.Equal(Fleetviewer.DataImportNotSuccessful, shell.ActiveItem.Description);
            Assert.Equal(texts.Concat(new[] { "completed by the tool" }).OrderBy(t => t), Stored(_ddd, _tgd, late).OrderBy(t => t));
            // Every stored file is deleted, including the late one in the subfolder. Only the
            // failed empty file and the unimported .txt remain.
            Assert.Equal(new[] { empty, _other }.OrderBy(f => f), Directory.GetFiles(_folder, "*", SearchOption.AllDirectories).OrderBy(f => f));
        }

        [Fact]
        public void AutoDownloader_FindsTheTool_AndCancelStopsTheImport()
        {
            var empty = Write("C_20240118_0800_empty.DDD", "");
            // The named AutoDownloader registration is the wizard. Activating the shell shows its
            // first page.
            var shell = new WizardShellViewModel(_container.Resolve<IAutoDownloaderWizard>("AutoDownloader"));
            ((IActivate)shell).Activate();

            Find(shell);
            Choose(shell, Fleetviewer.LegalFileExtensions);
            var files = (PageMultiSelectItemViewModel<IDigitalFile>)shell.ActiveItem;
            var attempts = 0;
            ((IImportData)ModelOf(files)).ImportFileCollection.FileReadyForUpload += (sender, e) => attempts++;
            // Only the empty file is ticked, so every attempt counted is for that file.
            files.Checked(files.DataCollection.Single(f => f.Item.Name == Path.GetFileName(empty)));
            shell.Next();
            Choose(shell, Fleetviewer.ofvYes);
            Loaded(shell.ActiveItem);
            // Waits until the first attempt is under way before cancelling.
            Until(() => attempts == 1);

            shell.Cancel();

            // The two-second wait gives a running retry loop time to make further attempts.
            Thread.Sleep(2000);
            // At most one further attempt follows the cancel. The progress page stays active and
            // the file is not deleted.
            Assert.InRange(attempts, 1, 2);
            Assert.IsType<PageDownloadProgressViewModel>(shell.ActiveItem);
            Assert.True(File.Exists(empty));
        }

        #region Helpers

        private string Write(string name, string text)
        {
            var path = Path.Combine(_folder, name);
            // Creates any subfolder in the name, such as VU, before writing.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>The first page finds the tool's drive (labels as the client's settings give them) when its view is shown.</summary>
        private static void Find(WizardShellViewModel shell)
        {
            Loaded(shell.ActiveItem);
            // Waits until the page has found the drive and enabled Next.
            Until(() => shell.CanNext);
            shell.Next();
        }

        private static object ModelOf(object page)
        {
            // Looks up _model on the runtime type; private fields declared only in base classes
            // are not returned by this lookup.
            return page.GetType().GetField("_model", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        /// <summary>Picks an option on the option page and moves on.</summary>
        private static void Choose(WizardShellViewModel shell, string option)
        {
            var page = (PageInitialValueRadioArrayViewModel)shell.ActiveItem;
            // Single throws unless exactly one option has this text.
            page.OptionSelected(page.Options.Single(o => o.Text == option));
            shell.Next();
        }

        /// <summary>From the progress page: the import runs when its view is shown, then the failed-files page and the end.</summary>
        private static void Import(WizardShellViewModel shell)
        {
            Loaded(shell.ActiveItem);
            // The import runs in the background; this waits until it reaches the failed-files
            // page.
            Until(() => shell.ActiveItem is PageFailedFilesViewModel);
            // With no failures, loading that page moves on by itself to the finished page. With
            // failures the test stays on it.
            if (((PageFailedFilesViewModel)shell.ActiveItem).FailedFiles.Count == 0)
            {
                Loaded(shell.ActiveItem);
                Assert.IsType<PageFinishedViewModel>(shell.ActiveItem);
            }
        }

        /// <summary>What Caliburn does when a page's view has loaded.</summary>
        internal static void Loaded(object page)
        {
            // Passes no view, as the pages here need none.
            page.GetType().GetMethod("OnViewLoaded", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null });
        }

        internal static void Until(Func<bool> condition)
        {
            // Polls for up to 400 × 50 ms = 20 s. The final assertion checks once more, so a
            // timeout fails the test.
            for (var i = 0; i < 400 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        /// <summary>The contents stored in the main database for these files (by name).</summary>
        internal static IEnumerable<string> Stored(params string[] files)
        {
            using (var connection = Wizards.Connection())
            {
                var names = files.Select(Path.GetFileName).ToList();
                // Builds one parameter per name (@n0, @n1 and so on) for the IN list, so names are
                // never pasted into the SQL.
                var command = new SqlCommand("SELECT FileData FROM tblDownloadFile WHERE FileName IN (" +
                                             string.Join(",", names.Select((n, i) => "@n" + i)) + ")", connection);
                command.Parameters.AddRange(names.Select((n, i) => new SqlParameter("@n" + i, n)).ToArray());
                connection.Open();
                var stored = new List<string>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // File.WriteAllText writes UTF-8 without a byte-order mark, so decoding
                        // the stored bytes as UTF-8 gives back the written text. Callers sort the
                        // results because row order is not fixed.
                        stored.Add(System.Text.Encoding.UTF8.GetString((byte[])reader[0]));
                    }
                }
                return stored;
            }
        }

        #endregion
    }
}
