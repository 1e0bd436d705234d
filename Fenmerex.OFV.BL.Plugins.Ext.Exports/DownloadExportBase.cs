using System;
using System.Collections.Generic;
using System.Linq;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Exports.DTOs;

namespace Fenmerex.OFV.BL.Plugins.Ext.Exports
{
    /// <summary>
    ///     An export of one stored download of the chosen driver or vehicle: lists that item's downloads of the
    ///     export's file type, latest first, and keeps the one chosen.
    /// </summary>
    public abstract class DownloadExportBase<TItem> : ItemExportBase<TItem>, ISelectableFilterableDataList<IDownloadDTO>
        where TItem : IIdentifiable
    {
        #region Properties

        /// <summary>The type of the downloads listed: 0 card, 1 vehicle unit, 2 special download.</summary>
        protected virtual int FileType
        {
            get { return EntityType; }
        }

        protected int SelectedDownload { get; private set; }

        #endregion

        #region ISelectableFilterableDataList<IDownloadDTO>

        IEnumerable<IDownloadDTO> ISelectableFilterableDataList<IDownloadDTO>.GetList()
        {
            return DataProvider.GetDownloads(FileType, SelectedIds.Single(), null, null);
        }

        IEnumerable<IDownloadDTO> ISelectableFilterableDataList<IDownloadDTO>.Filter(string matching)
        {
            return ((ISelectableFilterableDataList<IDownloadDTO>)this).GetList()
                .Where(download => download.ToString().IndexOf(matching, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        IEnumerable<int> ISelectableFilterableDataList<IDownloadDTO>.InitialSelection()
        {
            return new[] { SelectedDownload };
        }

        void ISelectableFilterableDataList<IDownloadDTO>.SelectItems(IEnumerable<int> selectedIds)
        {
            SelectedDownload = selectedIds.Single();
        }

        #endregion
    }
}
