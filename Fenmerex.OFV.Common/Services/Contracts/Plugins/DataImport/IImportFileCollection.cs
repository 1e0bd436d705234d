/*
 * Defines a folder's file list for import. The four settings decide which files are listed and
 * what happens to them after import. The selection methods mark files, and UploadFiles hands files
 * out through FileReadyForUpload. The three events report a run's progress: the next file, each
 * upload attempt, and the end of the run with its failed files. The Failed lists, SuccessCount and
 * UploadCancelled hold the outcome.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport.EventArgs;

namespace Fenmerex.OFV.Services.Contracts.Plugins.DataImport
{
    /// <summary>
    /// The tachograph files of a folder: listing, selection and upload one at a time through
    /// FileReadyForUpload.
    /// </summary>
    public interface IImportFileCollection
    {
        string FolderPath { get; set; }
        bool IncludeSubFolders { get; set; }
        bool OnlyLegalFileFormats { get; set; }
        bool DeleteFilesAfterImport { get; set; }

        IList<IDigitalFile> Files { get; }
        IDigitalFile this[int index] { get; }
        int Count { get; }
        int SelectedCount { get; }

        string ErrorMessage { get; }
        int SuccessCount { get; }
        bool UploadCancelled { get; }
        IList<IDigitalFile> FailedUpload { get; }
        IList<IDigitalFile> FailedSignature { get; }
        IList<IDigitalFile> FailedDeletion { get; }

        event EventHandler<ProcessingFileEventArgs> ProcessingNextFile;
        event EventHandler<FileReadyForUploadEventArgs> FileReadyForUpload;
        event EventHandler<ProcessingFilesCompleteEventArgs> ProcessingFilesComplete;

        void SelectAllFiles();
        void DeselectAllFiles();
        void SelectFiles(IEnumerable<int> selectedIds);
        IDigitalFile SelectFile(int selectedId);
        /// <summary>
        /// The cancellation token lets a caller stop a run; the completion event's Cancelled flag
        /// reports a run that ended that way.
        /// </summary>
        void UploadFiles(bool retry, CancellationToken cancellationToken);
    }
}
