using System.ComponentModel.Composition;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Exports;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;

namespace Fenmerex.OFV.BL.Plugins.Ext.Exports
{
    /// <summary>
    ///     Exports the stored card and vehicle unit downloads made in the date range to the chosen folder.
    /// </summary>
    [Export(typeof(IExportAllDataByDownloadDate))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportAllDataByDownloadDate : ExportModelBase, IExportAllDataByDownloadDate
    {
        public override void DoAction()
        {
            WriteDownloads(DataProvider.GetDownloads(null, null, StartDate, EndDate).Select(download => download.Id));
        }
    }

    /// <summary>
    ///     Exports the stored downloads of the chosen drivers' cards or vehicles' units made in the date range to the
    ///     chosen folder.
    /// </summary>
    public abstract class DownloadsByDownloadDateExport<TItem> : ItemExportBase<TItem> where TItem : IIdentifiable
    {
        public override void DoAction()
        {
            WriteDownloads(SelectedIds.SelectMany(id => DataProvider.GetDownloads(EntityType, id, StartDate, EndDate)).Select(download => download.Id));
        }
    }

    [Export(typeof(IExportMultipleCardsByDownloadDate))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportMultipleCardsByDownloadDate : DownloadsByDownloadDateExport<IDriverDTO>, IExportMultipleCardsByDownloadDate
    {
    }

    [Export(typeof(IExportMultipleVusByDownloadDate))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportMultipleVusByDownloadDate : DownloadsByDownloadDateExport<IVehicleDTO>, IExportMultipleVusByDownloadDate
    {
    }

    /// <summary>
    ///     Exports the chosen download of the chosen driver's card or vehicle's unit to the chosen folder.
    /// </summary>
    public abstract class DownloadByItemExport<TItem> : DownloadExportBase<TItem> where TItem : IIdentifiable
    {
        public override void DoAction()
        {
            WriteDownloads(new[] { SelectedDownload });
        }
    }

    [Export(typeof(IExportCardDataByDriver))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportCardDataByDriver : DownloadByItemExport<IDriverDTO>, IExportCardDataByDriver
    {
    }

    [Export(typeof(IExportVUDataByVehicle))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ExportVUDataByVehicle : DownloadByItemExport<IVehicleDTO>, IExportVUDataByVehicle
    {
    }
}
