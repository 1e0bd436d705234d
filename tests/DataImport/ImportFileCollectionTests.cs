/*
 * Each test writes six files into a fresh temporary folder, initialises IoC with a new Unity
 * container, and has MEF create the import plug-in's parts. It then resolves IImportFileCollection
 * with that folder as folderPath, as the client does. The tests drive listing filters, selection
 * and UploadFiles. The FileReadyForUpload handler plays the uploader by setting each attempt's
 * status, and the assertions read the retries, progress events, completion arguments and deletions
 * this produces. Dispose clears file attributes first, so the folder can be removed even after a
 * test has made a file read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport.EventArgs;
using Fenmerex.OFV.Services.Plugins.DataImport;
using Microsoft.Practices.Unity;
using Xunit;

namespace OFV.Tests.DataImport
{
    /// <summary>
    /// The import-file collection resolved as the client resolves it (MEF bootstrapper, then
    /// IoC with the folder path), on a temporary folder of tachograph files.
    /// </summary>
    public class ImportFileCollectionTests : IDisposable
    {
        /// <summary>
        /// The name carries the download date, C_yyyyMMdd_HHmm: 15 Jan 2024 09:30, as asserted
        /// below.
        /// </summary>
        private const string Ddd = "C_20240115_0930_SMITH.DDD";
        /// <summary>
        /// The date follows the 14-character ID: 16 Jan 2024 10:00.
        /// </summary>
        private const string Tgd = "C_1234567890ABCD_20240116_1000.TGD";
        /// <summary>
        /// The name is D followed by yyMMddHHmm: 2401170815 → 17 Jan 2024 08:15. The file is
        /// written two folders down, so it is listed only when subfolders are included.
        /// </summary>
        private const string C1B = "D2401170815.C1B";
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each test instance has its own
        /// folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ofv-import-" + Guid.NewGuid().ToString("N"));
        private readonly IImportFileCollection _files;

        public ImportFileCollectionTests()
        {
            Write(Ddd, "driver card");
            Write(Tgd, "vehicle unit");
            // The empty file is still listed as a legal file. Neither notes.txt nor SETTINGS.DAT
            // appears under the legal filter, and SETTINGS.DAT is never listed at all.
            Write("empty.V1B", "");
            Write("notes.txt", "text");
            Write("SETTINGS.DAT", "tool settings");
            Write(Path.Combine("sub", "deep", C1B), "card");

            IoC.Initialise(new UnityContainer());
            using (var catalog = new AssemblyCatalog(typeof(ImportFileCollection).Assembly))
            using (var mef = new CompositionContainer(catalog))
            {
                // Asking MEF for exports of IPartImportsSatisfiedNotification makes it create the
                // catalog's parts. The IoC.Get below relies on what they add to the container, and
                // MEF is disposed right after.
                mef.GetExportedValues<IPartImportsSatisfiedNotification>();
            }
            // The folder is passed as the constructor argument named folderPath.
            _files = IoC.Get<IImportFileCollection>("folderPath", _folder);
        }

        public void Dispose()
        {
            foreach (var f in Directory.GetFiles(_folder, "*", SearchOption.AllDirectories))
            {
                // FailedDeletion_IsReportedForItsOwnRunOnly leaves the DDD file read-only, which
                // would make Directory.Delete throw.
                File.SetAttributes(f, FileAttributes.Normal);
            }
            Directory.Delete(_folder, true);
        }

        private void Write(string name, string text)
        {
            var path = Path.Combine(_folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        private string[] Names()
        {
            // An ordinal sort puts "C_1…" (TGD) before "C_2…" (DDD), then "D…", and puts lowercase
            // names such as "empty.V1B" and "notes.txt" after all uppercase ones.
            return _files.Files.Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void ListsLegalFiles_UploadsSelectedWithRetries_SortsFailures_DeletesImported()
        {
            Assert.Equal(new[] { Tgd, Ddd, "empty.V1B" }, Names());
            _files.IncludeSubFolders = true;
            Assert.Equal(new[] { Tgd, Ddd, C1B, "empty.V1B" }, Names());
            _files.OnlyLegalFileFormats = false;
            Assert.Equal(new[] { Tgd, Ddd, C1B, "empty.V1B", "notes.txt" }, Names());
            _files.OnlyLegalFileFormats = true;

            Assert.Equal(new DateTime(2024, 1, 15, 9, 30, 0), _files.Files.Single(f => f.Name == Ddd).DownloadDate);
            Assert.Equal(new DateTime(2024, 1, 16, 10, 0, 0), _files.Files.Single(f => f.Name == Tgd).DownloadDate);
            Assert.Equal(new DateTime(2024, 1, 17, 8, 15, 0), _files.Files.Single(f => f.Name == C1B).DownloadDate);

            // Every file except the empty one is selected, which gives three.
            _files.SelectFiles(_files.Files.Where(f => f.Name != "empty.V1B").Select(f => f.Id));
            Assert.Equal(3, _files.SelectedCount);
            _files.DeleteFilesAfterImport = true;

            var attempts = new List<string>();
            var processing = new List<int>();
            ProcessingFilesCompleteEventArgs complete = null;
            // Processing counts the files as they are handled: 1, 2, 3.
            _files.ProcessingNextFile += (s, e) => processing.Add(e.Processing);
            _files.ProcessingFilesComplete += (s, e) => complete = e;
            _files.FileReadyForUpload += (s, e) =>
            {
                attempts.Add(e.Name + ":" + e.Retries);
                if (e.Name == Ddd)
                {
                    Assert.Equal("driver card", new string(e.Data.Take(11).Select(b => (char)b).ToArray()));
                }
                // The TGD file fails verification. The DDD file fails transfer twice and succeeds
                // on its third attempt (Retries 2). The C1B file fails transfer every time.
                e.Status = e.Name == Tgd ? FileUploadStatus.VerficationError
                    : e.Name == Ddd && e.Retries == 2 ? FileUploadStatus.UploadSuccessful
                    : FileUploadStatus.TransferFailed;
                e.FailedMessage = "failed " + e.Name;
            };

            _files.UploadFiles(true, CancellationToken.None);

            Assert.Equal(new[] { 1, 2, 3 }, processing);
            // Trace: TransferFailed is retried until Retries reaches 3 (C1B: 0 to 3, four
            // attempts), success stops DDD at 2, and VerificationError is not retried. Sorting by
            // file makes the check independent of file order, and because OrderBy is stable, each
            // file's retries stay in sequence.
            Assert.Equal(new[] { Ddd + ":0", Ddd + ":1", Ddd + ":2", Tgd + ":0", C1B + ":0", C1B + ":1", C1B + ":2", C1B + ":3" },
                         attempts.OrderBy(a => a.Split(':')[0] == Ddd ? 0 : a.Split(':')[0] == Tgd ? 1 : 2).ToArray());
            // Only the DDD upload succeeded.
            Assert.Equal(1, _files.SuccessCount);
            Assert.False(complete.Cancelled);
            // The failures are split: a transfer failure goes to FailedUpload and a verification
            // failure to FailedSignature.
            Assert.Equal(new[] { C1B }, complete.FailedUpload.Select(f => f.Name));
            Assert.Equal(new[] { Tgd }, complete.FailedSignature.Select(f => f.Name));
            Assert.Empty(complete.FailedDeletion);
            // ErrorMessage holds the C1B file's message, not the TGD file's.
            Assert.Equal("failed " + C1B, _files.ErrorMessage);
            Assert.False(File.Exists(Path.Combine(_folder, Ddd)));
            // The TGD file is deleted even though its verification failed. Only the C1B file,
            // whose transfer failed, is kept.
            Assert.False(File.Exists(Path.Combine(_folder, Tgd)));
            Assert.True(File.Exists(Path.Combine(_folder, "sub", "deep", C1B)));
        }

        [Fact]
        public void Cancel_RaisesCompletionAsCancelled_ThenThrows_AndDeletesNothing()
        {
            _files.SelectAllFiles();
            _files.DeleteFilesAfterImport = true;
            var cancel = new CancellationTokenSource();
            ProcessingFilesCompleteEventArgs complete = null;
            var uploads = 0;
            _files.ProcessingFilesComplete += (s, e) => complete = e;
            _files.FileReadyForUpload += (s, e) =>
            {
                uploads++;
                e.Status = FileUploadStatus.UploadSuccessful;
                // Cancelling inside the first upload stops the run before any further file.
                cancel.Cancel();
            };

            // The completion event is raised, marked Cancelled, before UploadFiles throws.
            Assert.Throws<OperationCanceledException>(() => _files.UploadFiles(true, cancel.Token));

            Assert.Equal(1, uploads);
            Assert.True(complete.Cancelled);
            Assert.True(_files.UploadCancelled);
            // DDD, TGD and empty.V1B remain at the top level, so the upload that succeeded before
            // cancelling was not deleted.
            Assert.Equal(3, Directory.GetFiles(_folder).Count(f => !f.EndsWith(".txt") && !f.EndsWith(".DAT")));

            // The next run on the same collection isn't cancelled and deletes what it imported.
            _files.UploadFiles(true, CancellationToken.None);
            // This passes only if the cancelled state from the previous run was reset.
            Assert.False(File.Exists(Path.Combine(_folder, Ddd)));
        }

        [Fact]
        public void FailedDeletion_IsReportedForItsOwnRunOnly()
        {
            // The read-only attribute makes deleting the imported file fail.
            File.SetAttributes(Path.Combine(_folder, Ddd), FileAttributes.ReadOnly);
            _files.SelectFiles(_files.Files.Where(f => f.Name == Ddd).Select(f => f.Id));
            _files.DeleteFilesAfterImport = true;
            ProcessingFilesCompleteEventArgs complete = null;
            _files.ProcessingFilesComplete += (s, e) => complete = e;
            _files.FileReadyForUpload += (s, e) => e.Status = FileUploadStatus.UploadSuccessful;

            _files.UploadFiles(false, CancellationToken.None);
            Assert.Equal(new[] { Ddd }, complete.FailedDeletion.Select(f => f.Name));

            _files.DeleteFilesAfterImport = false;
            _files.UploadFiles(false, CancellationToken.None);
            // The second run deletes nothing and reports an empty FailedDeletion, so failed
            // deletions are not carried over from the earlier run.
            Assert.Empty(complete.FailedDeletion);
        }
    }
}
