/*
 * Read-only driver identity and activity time span, for display next to a selected activity.
 */
using System;

namespace Fenmerex.OFV.Modules.DataViewer.Interfaces.Visual
{
    public interface IActivityDetails
    {
        #region Driver Details

            string DriverCardNumber { get; }

            string DriverForenames { get; }

            string DriverSurname { get; }

        #endregion

        #region Activity Details

            DateTime StartTime { get; }

            DateTime EndTime { get; }

        #endregion
    }
}
