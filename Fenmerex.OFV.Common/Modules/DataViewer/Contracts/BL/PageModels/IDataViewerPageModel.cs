using System;

namespace Fenmerex.OFV.Modules.DataViewer.Contracts.BL.PageModels
{
    /// <summary>
    /// Page model handed to the data viewers: what to show, for which entity and from when.
    /// </summary>
    public interface IDataViewerPageModel
    {
        /// <summary>
        /// Gets the driver or vehicle id.
        /// </summary>
        int EntityId { get; }

        /// <summary>
        /// Gets the first date to view.
        /// </summary>
        DateTime FromDate { get; }

        /// <summary>
        /// Gets the last date to view.
        /// </summary>
        DateTime ToDate { get; }

        /// <summary>
        /// Gets the viewer to open (a DataViewerTypes value).
        /// </summary>
        int ViewerType { get; }
    }
}
