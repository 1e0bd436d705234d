using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages.BL;

namespace Fenmerex.OFV.BL.Plugins.App.DataCentre
{
    /// <summary>The file now being imported and its place among the selected files.</summary>
    internal sealed class DownloadProgressMessage : IDownloadProgressMessage
    {
        public DownloadProgressMessage(int numFilesProcessed, int numFilesSelected, string fileName)
        {
            NumFilesProcessed = numFilesProcessed;
            NumFilesSelected = numFilesSelected;
            FileName = fileName;
        }

        public int NumFilesProcessed { get; private set; }

        public int NumFilesSelected { get; private set; }

        public string FileName { get; private set; }
    }

    /// <summary>The import has ended (not cancelled).</summary>
    internal sealed class FileProcessingCompleteMessage : IFileProcessingCompleteMessage
    {
    }

    /// <summary>The search for the download tool's drive has ended: found or not, and where.</summary>
    internal sealed class DradavikToolSearchCompleteMessage : IOPTACToolSearchCompleteMessage
    {
        public DradavikToolSearchCompleteMessage(string drivePath)
        {
            Success = drivePath != null;
            DRADAVIKDrivePath = drivePath;
        }

        public bool Success { get; private set; }

        public string DRADAVIKDrivePath { get; private set; }
    }
}
