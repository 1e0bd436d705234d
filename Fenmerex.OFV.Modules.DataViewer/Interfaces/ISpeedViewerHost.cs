/*
 * Contract for the object that hosts a speed viewer dialog. It builds on the toolbar access of
 * IViewerHost and exposes the vehicle and date range being shown, the active speed viewer type and
 * its control, and four ViewModes slots.
 */
using Fenmerex.OFV.Common.Libraries.App.Messages;
using Fenmerex.OFV.Modules.DataViewer.CustomControls;
using Fenmerex.OFV.Modules.DataViewer.CustomControls.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;
using Fenmerex.OFV.Modules.DataViewer.Views;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces;

namespace Fenmerex.OFV.Modules.DataViewer.Interfaces
{
    public interface ISpeedViewerHost : IViewerHost
    {
        SpeedViewerDialogView ParentDialog { get; }

        void Dispose();

        SpeedViewer SvhSpeedViewer { get; }

        ISpeedViewerType SpeedViewerTypeInstance { get; }

        int EntityId { get; }

        string VRN { get; }

        string VIN { get; }

        string VehicleNationResKey { get; }

        System.DateTime StartDate { get; }

        string GraphRange { get; }

        System.DateTime EndDate { get; }

        /// <summary>
        /// Current, last, cached-last and cached-option modes are kept separately so the host can
        /// switch zoom state and restore an earlier one.
        /// </summary>
        ViewModes ViewMode { get; set; }

        ViewModes LastViewMode { get; set; }

        ViewModes CachedLastViewMode { get; set; }

        ViewModes CachedViewOption { get; set; }
    }
}
