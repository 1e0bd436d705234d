/*
 * Time ruler drawing that takes a start date and time, with an option for fewer calibration lines.
 */
using System;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHosts.Interfaces
{
    public interface IActivityTimeRulerType : IRulerType
    {
        void DrawRuler(object rulerHost, DateTime startDateTime, bool reduceCalibrationLines = false);
    }
}
