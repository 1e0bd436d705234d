using System;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Exports.DTOs;

namespace Fenmerex.OFV.DA.Plugins.App.Exports.DTOs
{
    /// <summary>
    ///     One stored download file as the download selection lists show it.
    /// </summary>
    public sealed class DownloadDTO : IDownloadDTO
    {
        public int Id { get; set; }

        public string FileName { get; set; }

        public DateTime DownloadDate { get; set; }

        public override string ToString()
        {
            return FileName + " " + DownloadDate;
        }
    }
}
