/*
 * Messages published during download and import: per-file progress, completion, and the download
 * tool's drive-search result with its path.
 */
namespace Fenmerex.OFV.Common.Contracts.Libraries.App.Messages.BL
{
    public interface IDownloadProgressMessage
    {
        int NumFilesProcessed { get; }

        int NumFilesSelected { get; }

        string FileName { get; }
    }

    public interface IFileProcessingCompleteMessage
    {
    }

    public interface IOPTACToolSearchCompleteMessage
    {
        bool Success { get; }

        string DRADAVIKDrivePath { get; }
    }
}
