/*
 * Builds a cached list of readable import files from a folder, lets callers mark some as selected,
 * and uploads the selected ones one at a time. Each upload raises FileReadyForUpload, whose
 * handler sets a result status that is copied back onto the file; ProcessStatus then sorts the
 * file into the failure lists or the success count. Cancellation raises the completion event with
 * true and then throws, so the deletion step only runs after every selected file has been handled.
 * The file list is rebuilt only when the folder, the format filter or the subfolder setting
 * changes, and a rebuild creates fresh file objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport.EventArgs;
using Fenmerex.OFV.Services.Plugins.DataImport.Utils;
using EventArgs = System.EventArgs;

namespace Fenmerex.OFV.Services.Plugins.DataImport
{
    public class ImportFileCollection : IImportFileCollection
    {
        /// <summary>
        /// Number of extra attempts after the first when retrying, so a file is sent at most four
        /// times.
        /// </summary>
        private const int MaxRetries = 3;
        /// <summary>
        /// Pause in milliseconds before each repeated attempt.
        /// </summary>
        private const int RetryDelay = 500;
        /// <summary>
        /// Shared by every instance and extended by AddSupportedFileExtension; entries are kept
        /// upper-case with a leading dot.
        /// </summary>
        private static readonly List<string> Extensions = new List<string>
            {
                DefaultFileExtensions.DDD,
                DefaultFileExtensions.TGD,
                DefaultFileExtensions.C1B,
                DefaultFileExtensions.V1B,
                DefaultFileExtensions.S1B,
                DefaultFileExtensions.C1C,
                DefaultFileExtensions.V1C,
                DefaultFileExtensions.S1C,
            };
        /// <summary>
        /// Cache filled by RefreshFiles; null until the first refresh.
        /// </summary>
        protected IList<IDigitalFile> _files;
        /// <summary>
        /// Settings the cache was built with; any difference from the current properties triggers a
        /// rebuild.
        /// </summary>
        private string _lastFolderPath;
        private bool _lastFileFormat;
        private bool _lastIncludeSubfolders;

        /// <summary>
        /// Defaults: top folder only, known formats only, files kept after import.
        /// </summary>
        public ImportFileCollection(string folderPath) : this(folderPath, false, true, false)
        {
        }

        public ImportFileCollection(string folderPath, bool includeSubFolders, bool legalFilesOnly, bool deleteFilesAfterImport)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                throw new DataImportException("A path to the data files must be provided");
            }

            // A relative path resolves against the process's current directory, so the stored path
            // is always absolute.
            FolderPath = Path.GetFullPath(folderPath);
            IncludeSubFolders = includeSubFolders;
            OnlyLegalFileFormats = legalFilesOnly;
            DeleteFilesAfterImport = deleteFilesAfterImport;
            UploadCancelled = false;
            ErrorMessage = string.Empty;
            SuccessCount = 0;
            FailedUpload = new List<IDigitalFile>();
            FailedSignature = new List<IDigitalFile>();
            FailedDeletion = new List<IDigitalFile>();
        }

        public string ErrorMessage { get; protected set; }
        /// <summary>
        /// These lists are replaced with new ones at the start of each upload, so a reference taken
        /// earlier keeps the previous run's contents.
        /// </summary>
        public IList<IDigitalFile> FailedUpload { get; protected internal set; }
        public IList<IDigitalFile> FailedSignature { get; protected internal set; }
        public IList<IDigitalFile> FailedDeletion { get; protected internal set; }
        public bool IncludeSubFolders { get; set; }
        public bool OnlyLegalFileFormats { get; set; }
        public bool DeleteFilesAfterImport { get; set; }
        public string FolderPath { get; set; }
        public bool UploadCancelled { get; protected internal set; }

        /// <summary>
        /// Each read goes through RefreshFiles, so changing FolderPath or a filter property takes
        /// effect on the next access.
        /// </summary>
        public IList<IDigitalFile> Files
        {
            get { return RefreshFiles(); }
        }

        public int Count
        {
            get { return Files.Count; }
        }

        public int SelectedCount
        {
            get { return Files.Count(f => f.Selected); }
        }

        public int SuccessCount { get; protected internal set; }

        public IDigitalFile this[int index]
        {
            get
            {
                return RefreshFiles()[index];
            }
        }

        /// <summary>
        /// Returns a copy so callers cannot alter the shared list.
        /// </summary>
        public static List<string> SupportedExtensions
        {
           get
           {
            return new List<string>(Extensions);
           }
        }

        public event EventHandler<ProcessingFileEventArgs> ProcessingNextFile;
        public event EventHandler<FileReadyForUploadEventArgs> FileReadyForUpload;
        public event EventHandler<ProcessingFilesCompleteEventArgs> ProcessingFilesComplete;

        /// <summary>
        /// Skipped when deletion is off or the run was cancelled. Only selected files are
        /// considered; FailedDeletion is reset at the start of the upload.
        /// </summary>
        protected void DeleteFiles()
        {
            if (!DeleteFilesAfterImport || UploadCancelled)
            {
                return;
            }

            ForEach(DeleteFile, true);

            var currentPathIsTool = CurrentPathIsDradavikTool(FolderPath);

            // Cleanup uses the same scope rule as GetFileList, but only top-level subfolders are
            // checked, and one is removed only when it holds no files and no folders; a subfolder
            // containing just an empty folder stays.
            if (currentPathIsTool || IncludeSubFolders)
            {

                var directories = Directory.GetDirectories(FolderPath, "*", SearchOption.TopDirectoryOnly);

                foreach (var dir in directories.AsEnumerable())
                {
                    var directoryInfo = new DirectoryInfo(dir);
                    if (DirectoryIsCompletelyEmpty(directoryInfo))
                    {
                        directoryInfo.Delete();
                    }

                }
            }
        }

        private bool DirectoryIsCompletelyEmpty(DirectoryInfo dir)
        {
            return !dir.GetFiles().Any() && !dir.GetDirectories("*", SearchOption.TopDirectoryOnly).Any();
        }

        /// <summary>
        /// Compares only the first character of the two paths, the drive letter for drive-rooted
        /// paths: an entry assembly under C:\App and a folder E:\Data give true, which makes
        /// listing and cleanup include subfolders regardless of IncludeSubFolders.
        /// </summary>
        private bool CurrentPathIsDradavikTool(string folderPath)
        {
            string fileLocation = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location;

            string fileDrive = fileLocation.Substring(0, 1);
            string path = folderPath.Substring(0,1);

            if (fileDrive.Equals(path, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return true;
            

        }

        /// <summary>
        /// Deletes only files whose upload succeeded or whose signature check failed; transfer
        /// failures stay on disk. The cast relies on the list holding ImportFile objects, as
        /// RefreshFiles creates.
        /// </summary>
        private void DeleteFile(IDigitalFile f)
        {
            if (f.Status == Common.Libraries.App.XCut.Enums.FileUploadStatus.UploadSuccessful ||
                f.Status == Common.Libraries.App.XCut.Enums.FileUploadStatus.VerficationError)
            {
                if (!((ImportFile)f).Delete())
                {
                    FailedDeletion.Add(f);
                }
            }

            
            
        }

        private void ForEach(Action<IDigitalFile> action, bool selectedOnly = false)
        {
            foreach (var f in RefreshFiles(selectedOnly))
            {
                action(f);
            }
        }

        /// <summary>
        /// The handler performs the transfer and reports back through Status and FailedMessage on
        /// the event args. With no handler attached, the file's status is left unchanged.
        /// </summary>
        private void InvokeFileReadyForUpload(ImportFile selectedFile, int retries)
        {
            var eventHandler = FileReadyForUpload;

            if (eventHandler == null)
            {
                return;
            }

            var e = new FileReadyForUploadEventArgs(selectedFile.Name, selectedFile.FullPath, selectedFile.DownloadDate, selectedFile.Data, retries);

            eventHandler(this, e);

            selectedFile.Status = e.Status;

            if (selectedFile.Status != Common.Libraries.App.XCut.Enums.FileUploadStatus.UploadSuccessful)
            {
                selectedFile.FailureMessage = e.FailedMessage;
            }
        }

        /// <summary>
        /// processing is the 1-based position of the file among the selected total.
        /// </summary>
        protected void InvokeProcessingNextFile(IDigitalFile selectedFile, int selected, int processing)
        {
            if (ProcessingNextFile == null)
            {
                return;
            }

            var e = new ProcessingFileEventArgs(selectedFile.Name, selectedFile.FullPath, selected, processing);

            ProcessingNextFile(this, e);
        }

        protected void InvokeProcessingFilesComplete(bool cancelled)
        {
            if (ProcessingFilesComplete == null)
            {
                return;
            }

            ProcessingFilesComplete(this, new ProcessingFilesCompleteEventArgs(cancelled, FailedUpload, FailedSignature, FailedDeletion));
        }

        /// <summary>
        /// The first call always builds, because _lastFolderPath starts null while FolderPath is
        /// set by the constructor. Files added to or removed from disk later are not seen until one
        /// of the three settings changes. A rebuild replaces every ImportFile, dropping existing
        /// selections. The selectedOnly result is a new list.
        /// </summary>
        protected virtual IList<IDigitalFile> RefreshFiles(bool selectedOnly = false)
        {
            if (FolderPath != _lastFolderPath || OnlyLegalFileFormats != _lastFileFormat
                || _lastIncludeSubfolders != IncludeSubFolders)
            {
                // A file is kept when its extension passes the format filter, its name is not
                // excluded and the current user has read rights; the rights check queries the
                // access rules of each file.
                IEnumerable<FileInfo> fileList = GetFileList();

                _files =
                    new List<IDigitalFile>(fileList
                                               .Where(
                                                   file =>
                                                   SupportedFileExtension(file) && !ExcludedFile(file) && file.CanRead())
                                               .Select(file => new ImportFile(file))
                        );

                _lastFolderPath = FolderPath;
                _lastFileFormat = OnlyLegalFileFormats;
                _lastIncludeSubfolders = IncludeSubFolders;
            }

            if (selectedOnly)
            {
                return new List<IDigitalFile>(_files.Where(f => f.Selected));
            }

            return _files;
        }

        protected virtual IEnumerable<FileInfo> GetFileList()
        {
            var files = new List<FileInfo>();

            var rootDirPath = new DirectoryInfo(FolderPath);

            // Files directly in the root are always listed; subfolders are searched to any depth
            // when IncludeSubFolders is set or CurrentPathIsDradavikTool returns true.
            files.AddRange(rootDirPath.GetFiles("*", SearchOption.TopDirectoryOnly));

            var currentPathIsTool = CurrentPathIsDradavikTool(FolderPath);

            if (currentPathIsTool || IncludeSubFolders)
            {
                foreach (var subDir in rootDirPath.GetDirectories("*", SearchOption.TopDirectoryOnly))
                {
                    // If access is denied anywhere under one top-level subfolder, GetFiles throws
                    // before returning, so none of that subfolder's files are added; the message
                    // is traced and the remaining subfolders are still read. Other exceptions
                    // propagate.
                    try
                    {
                        files.AddRange(subDir.GetFiles("*", SearchOption.AllDirectories));
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        System.Diagnostics.Trace.WriteLine(e.Message);
                    }
                }
            }

            return files;

        } 

        protected bool SupportedFileExtension(FileSystemInfo file)
        {
            // With the filter off every extension passes. Otherwise the upper-cased extension must
            // equal a list entry: "report.ddd" gives ".DDD", which matches.
            var supported = !OnlyLegalFileFormats || SupportedExtensions.Exists(ext => file.Extension.ToUpper() == ext);

            return supported;
        }

        /// <summary>
        /// The selected list is taken twice, once for the total and once to iterate; both come from
        /// the same cache, so they agree. Cancellation is checked before and after each file and
        /// once more before deletion. When it fires, an OperationCanceledException leaves this
        /// method after the completion event has been raised with true.
        /// </summary>
        public virtual void UploadFiles(bool retry, CancellationToken cancellationToken)
        {
            FailedUpload = new List<IDigitalFile>();
            FailedSignature = new List<IDigitalFile>();
            FailedDeletion = new List<IDigitalFile>();
            SuccessCount = 0;
            UploadCancelled = false;

            var currentFile = 0;

            var selectedTotalNumberOfFiles = RefreshFiles(true).Count();
            foreach (var file in RefreshFiles(true))
            {
                InvokeProcessingNextFile(file, selectedTotalNumberOfFiles, ++currentFile);

                CheckCancelled(cancellationToken);

                ProcessFile((ImportFile)file, retry, cancellationToken);

                CheckCancelled(cancellationToken);

                ProcessStatus(file);
            }

            CheckCancelled(cancellationToken);

            DeleteFiles();

            InvokeProcessingFilesComplete(false);
        }

        protected void ProcessStatus(IDigitalFile currentFile)
        {
            // Statuses other than these three are neither counted nor listed.
            switch (currentFile.Status)
            {
                case Common.Libraries.App.XCut.Enums.FileUploadStatus.TransferFailed:
                    FailedUpload.Add(currentFile);
                    break;

                case Common.Libraries.App.XCut.Enums.FileUploadStatus.VerficationError:
                    FailedSignature.Add(currentFile);
                    break;

                case Common.Libraries.App.XCut.Enums.FileUploadStatus.UploadSuccessful:
                    SuccessCount++;
                    break;
            }
        }

        /// <summary>
        /// Setting UploadCancelled also makes DeleteFiles return early. The completion event is
        /// raised with cancelled set before OperationCanceledException is thrown for the token.
        /// </summary>
        protected void CheckCancelled(CancellationToken cancellationToken)
        {
            if (!cancellationToken.IsCancellationRequested)
            {
                return;
            }

            UploadCancelled = true;

            InvokeProcessingFilesComplete(true);

            cancellationToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Trace with retry on and every send failing: with attempts at 0 the file is sent with
        /// retries 0, then the loop condition moves attempts to 1, 2 and 3, sending with retries 1,
        /// 2 and 3; the check 3 &lt; 3 then ends the loop after four sends. With retry off, exactly
        /// one send happens.
        /// </summary>
        protected void ProcessFile(ImportFile selectedFile, bool retry, CancellationToken cancellationToken)
        {
            var attempts = 0;

            do
            {
                // This also applies on the first pass when the status is still TransferFailed from
                // an earlier run, so that pass waits too.
                if (selectedFile.Status == Common.Libraries.App.XCut.Enums.FileUploadStatus.TransferFailed)
                {
                    Thread.Sleep(RetryDelay);
                    CheckCancelled(cancellationToken);
                }
                InvokeFileReadyForUpload(selectedFile, attempts);

                if(!retry)
                {
                    break;
                }
            } while (attempts++ < MaxRetries && selectedFile.Status == Common.Libraries.App.XCut.Enums.FileUploadStatus.TransferFailed);

            // ErrorMessage ends up holding the message of the last failed file in the run;
            // successes do not clear it.
            if (selectedFile.Status == Common.Libraries.App.XCut.Enums.FileUploadStatus.TransferFailed
                || selectedFile.Status == Common.Libraries.App.XCut.Enums.FileUploadStatus.VerficationError)
            {
                ErrorMessage = selectedFile.FailureMessage;
            }
        }

        /// <summary>
        /// Matched case-insensitively on the whole file name, so SETTINGS.DAT is excluded in any
        /// folder.
        /// </summary>
        protected static bool ExcludedFile(FileSystemInfo file)
        {
            var excluded = new List<string>
                {
                    "settings.dat",
                    "configuration.dat"
                };
            var fileName = file.Name.ToLower();

            return excluded.Exists(fn => fn == fileName);
        }

        /// <summary>
        /// "tgd" becomes ".tgd" and ".tgd" is returned as is; blank input is returned unchanged.
        /// </summary>
        private static string AddLeadingDot(string extension)
        {
            if (string.IsNullOrWhiteSpace(extension))
            {
                return extension;
            }

            return extension[0] == '.' ? extension : string.Format("{0}{1}", '.', extension);
        }

        /// <summary>
        /// Each value is normalised to dot-prefixed upper case and skipped if already present.
        /// Because the Where runs lazily while items are added, passing "xyz" and ".XYZ" in one
        /// call adds ".XYZ" once. Caches that are already built are not refiltered until one of
        /// their settings changes.
        /// </summary>
        public static void AddSupportedFileExtension(params string[] extensions)
        {
            foreach (var extn in extensions.Where(extn => !Extensions.Exists(e => e == (AddLeadingDot(extn).ToUpper()))))
            {
                Extensions.Add(AddLeadingDot(extn).ToUpper());
            }
        }

        public void SelectAllFiles()
        {
            ForEach(f => f.Selected = true);
        }

        /// <summary>
        /// Iterating only the selected files is enough to clear every selection.
        /// </summary>
        public void DeselectAllFiles()
        {
            ForEach(f => f.Selected = false, true);
        }

        /// <summary>
        /// Reads the cache directly without refreshing, so a refreshing member such as Files must
        /// have been read first. Ids that match no file are ignored, and files not listed keep
        /// their current selection.
        /// </summary>
        public void SelectFiles(IEnumerable<int> selectedIds)
        {
            var subSet = _files.Where(f => selectedIds.Contains(f.Id));

            foreach (var f in subSet)
            {
                f.Selected = true;
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when no file has the given id.
        /// </summary>
        public IDigitalFile SelectFile(int selectedId)
        {
            var file = Files.First(f => f.Id == selectedId);

            file.Selected = true;

            return file;
        }
    }


    /// <summary>
    /// Thrown by the collection's constructor when no folder path is given.
    /// </summary>
    public sealed class DataImportException : ApplicationException
    {
        public DataImportException(string message)
            : base(message)
        {

        }
    }
}
