using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.DA.Plugins.App.DataCentre;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport.EventArgs;

namespace Fenmerex.OFV.BL.Plugins.App.DataCentre
{
    /// <summary>
    ///     Uploads the chosen files of a folder's import-file collection to the main database, one at a time on a worker
    ///     thread, telling the progress page of each file and of the end; keeps the files that failed for the failed-files
    ///     page and the outcome for the finished page.
    /// </summary>
    public abstract class ImportModelBase : IDownloadProgress, IFailedFiles, IFinishedModel
    {
        #region Fields

        private readonly DownloadFileUploadDP _uploadDP = new DownloadFileUploadDP();
        private CancellationTokenSource _cancellation;
        private IImportFileCollection _files;

        #endregion

        protected ImportModelBase()
        {
            FailedFiles = new List<string>();
            BadSignatureFiles = new List<string>();
        }

        #region Properties

        public IImportFileCollection ImportFileCollection
        {
            get { return _files; }
        }

        public IList<string> FailedFiles { get; private set; }

        public IList<string> BadSignatureFiles { get; private set; }

        public bool FinishIsSuccess { get; private set; }

        public int SelectedFileCount
        {
            get { return _files == null ? 0 : _files.SelectedCount; }
        }

        /// <summary>The folder whose files are imported: the collection is made for the first, then moved.</summary>
        public string FolderPath
        {
            set
            {
                if (_files != null)
                {
                    _files.FolderPath = Path.GetFullPath(value);
                    return;
                }
                _files = IoC.Get<IImportFileCollection>("folderPath", value);
                _files.ProcessingNextFile += OnProcessingNextFile;
                _files.FileReadyForUpload += OnFileReadyForUpload;
                _files.ProcessingFilesComplete += OnProcessingFilesComplete;
            }
        }

        #endregion

        #region IDownloadProgress

        public void StartDownload()
        {
            FailedFiles.Clear();
            BadSignatureFiles.Clear();
            FinishIsSuccess = false;
            _cancellation = new CancellationTokenSource();
            var token = _cancellation.Token;
            Task.Factory.StartNew(
                () =>
                {
                    try
                    {
                        if (Import(token))
                        {
                            EA.Publish(new FileProcessingCompleteMessage());
                        }
                    }
                    catch (Exception ex)
                    {
                        EA.Publish(new DisplayExceptionToUserMessage(ex.Message, string.Empty, 99, string.Empty));
                    }
                },
                token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        public void Cancel()
        {
            if (_cancellation != null)
            {
                _cancellation.Cancel();
            }
        }

        #endregion

        /// <summary>
        ///     The worker: true when the import has ended, so the progress page moves the wizard on.
        /// </summary>
        protected virtual bool Import(CancellationToken token)
        {
            return Upload(token);
        }

        /// <summary>Uploads the selected files, retrying those whose transfer failed; false when cancelled.</summary>
        protected bool Upload(CancellationToken token)
        {
            try
            {
                _files.UploadFiles(true, token);
                return true;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        #region Import-file collection events

        private void OnProcessingNextFile(object sender, ProcessingFileEventArgs e)
        {
            EA.Publish(new DownloadProgressMessage(e.Processing, e.Selected, e.Name));
        }

        /// <summary>
        ///     Sends the file's name, download date and bytes to the main database; its answer gives the status. A file
        ///     with no data or a failed call is a failed transfer (which the collection retries).
        /// </summary>
        private void OnFileReadyForUpload(object sender, FileReadyForUploadEventArgs e)
        {
            if (e.Data == null || e.Data.Count == 0)
            {
                e.Status = FileUploadStatus.TransferFailed;
                e.FailedMessage = Fleetviewer.ofvInternalDataTransferError;
                return;
            }

            try
            {
                var answer = _uploadDP.Upload(e.Name, e.DownloadDate, e.Data as byte[] ?? e.Data.ToArray());
                e.Status = answer == DownloadFileUploadDP.Stored ? FileUploadStatus.UploadSuccessful
                    : answer == DownloadFileUploadDP.SignatureFailed ? FileUploadStatus.VerficationError
                    : FileUploadStatus.TransferFailed;
                e.FailedMessage = e.Status == FileUploadStatus.VerficationError ? Fleetviewer.ofvInvalidDigitalSignature : string.Empty;
            }
            catch (Exception ex)
            {
                // whatever stops the transfer (server unreachable, refused, timed out) fails this file only
                e.Status = FileUploadStatus.TransferFailed;
                e.FailedMessage = ex.Message;
            }
        }

        private void OnProcessingFilesComplete(object sender, ProcessingFilesCompleteEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }

            foreach (var file in e.FailedUpload.Concat(e.FailedDeletion))
            {
                FailedFiles.Add(file.Name);
            }
            foreach (var file in e.FailedSignature)
            {
                BadSignatureFiles.Add(file.Name);
            }
            FinishIsSuccess = e.FailedUpload.Count == 0 && e.FailedSignature.Count == 0;
        }

        #endregion
    }
}
