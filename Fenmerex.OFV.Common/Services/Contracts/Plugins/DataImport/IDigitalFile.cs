/*
 * Describes one file in an import list. Its path, name and download date are read-only. Its upload
 * status, selection flag and failure text are settable, so they can change as the file is chosen
 * and uploaded.
 */
using System;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.DA.Contracts.Plugins.App;

namespace Fenmerex.OFV.Services.Contracts.Plugins.DataImport
{
    /// <summary>
    /// One tachograph file offered for import.
    /// </summary>
    public interface IDigitalFile : IIdentifiable
    {
        bool Updated { get; }
        string FullPath { get; }
        string Name { get; }
        DateTime DownloadDate { get; }
        FileUploadStatus Status { get; set; }
        bool Selected { get; set; }
        string FailureMessage { get; set; }
    }
}
