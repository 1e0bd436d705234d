using System;
using System.Collections.Generic;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;

namespace Fenmerex.OFV.Services.Contracts.Plugins.DataImport.EventArgs
{
    /// <summary>
    /// Raised before a file is processed: the file and its 1-based place among the selected files.
    /// </summary>
    public class ProcessingFileEventArgs : System.EventArgs
    {
        public ProcessingFileEventArgs(string name, string fullPath, int selected, int processing)
        {
            Name = name;
            FullPath = fullPath;
            Selected = selected;
            Processing = processing;
        }

        public string Name { get; private set; }
        public string FullPath { get; private set; }
        public int Selected { get; private set; }
        public int Processing { get; private set; }
    }

    /// <summary>
    /// Raised for each upload attempt of a file; the handler transfers the data and sets Status
    /// (and FailedMessage when it fails).
    /// </summary>
    public class FileReadyForUploadEventArgs : System.EventArgs
    {
        public FileReadyForUploadEventArgs(string name, string fullPath, DateTime downloadDate, IList<byte> data, int retries)
        {
            Name = name;
            FullPath = fullPath;
            DownloadDate = downloadDate;
            Data = data;
            Retries = retries;
            Status = FileUploadStatus.New;
            FailedMessage = string.Empty;
        }

        public string Name { get; private set; }
        public string FullPath { get; private set; }
        public DateTime DownloadDate { get; private set; }
        public IList<byte> Data { get; private set; }
        public int Retries { get; private set; }
        public FileUploadStatus Status { get; set; }
        public string FailedMessage { get; set; }
    }

    /// <summary>
    /// Raised when an upload run ends or is cancelled, with the files that failed.
    /// </summary>
    public class ProcessingFilesCompleteEventArgs : System.EventArgs
    {
        public ProcessingFilesCompleteEventArgs(bool cancelled, IList<IDigitalFile> failedUpload, IList<IDigitalFile> failedSignature, IList<IDigitalFile> failedDeletion)
        {
            Cancelled = cancelled;
            FailedUpload = failedUpload;
            FailedSignature = failedSignature;
            FailedDeletion = failedDeletion;
        }

        public bool Cancelled { get; private set; }
        public IList<IDigitalFile> FailedUpload { get; private set; }
        public IList<IDigitalFile> FailedSignature { get; private set; }
        public IList<IDigitalFile> FailedDeletion { get; private set; }
    }
}
