using System;
using System.Windows;
using Fenmerex.OFV.Modules.DataViewer.Data.Enums;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces
{
    /// <summary>
    /// establishes the core shared members and methods of a Speed Viewer
    /// </summary>
    public interface ISpeedViewerType
    {
        DateTime StartTime { get; set; }

        SpeedDataRange SpeedDataRange { get; set; }

        UIElement SpeedRuler { get; }

        UIElement TimeRuler { get; }

        /// <summary>
        /// sets the viewerType instance templates for further manipulation.
        /// </summary>
        /// <param name="speedViewerHost">speed viewer manager passes a copy of itself as reference for this event.</param>
        void ProcessTemplate(object speedViewerHost);
    }
}
