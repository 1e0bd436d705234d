/*
 * Adjusts one card activity row for display and decides whether a driver view shows it. In driver
 * data, manual entries are also marked as withdrawn and have their driver details cleared.
 * Withdrawn rows that are not manual are excluded and left out of the day total. In vehicle data,
 * manual entries have their VRN and VIN cleared.
 */
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ActivityDisplay
{
    static class ActivityDisplayProcessor
    {
        /// <summary>
        /// Returns false only for driver data that is withdrawn but not manual; every other case
        /// returns true.
        /// </summary>
        public static bool ProcessActivity(ref CardActivity cardActivity, ViewerActivity.EntityDataType viewDataType)
        {
            bool includeWithdrawals = true;
            // If the activity is a ManualEntry;
            if (viewDataType == ViewerActivity.EntityDataType.DriverData && cardActivity.ManualEntry == true)
            {
                cardActivity.Withdrawal = true;
            }

            // Specialized handling for withdrawn data
            if (cardActivity.Withdrawal == true && viewDataType == ViewerActivity.EntityDataType.DriverData && cardActivity.ManualEntry == false)
            {
                // Do not add this activity to the list;
                includeWithdrawals = false;

                // The row is not counted for the daily total;
                cardActivity.IncludeInDayTotal = false;
            }

            // This data needs to be cleared so we can display it in the correct DataGrid column;
            if (cardActivity.ManualEntry == true)
            {
                if (viewDataType == ViewerActivity.EntityDataType.VehicleData)
                {
                    if (cardActivity.ManualEntry == true)
                    {
                        cardActivity.VRN = string.Empty;
                        cardActivity.VIN = string.Empty;
                    }
                }
            }

            // Specialized handling for withdrawn data in the driver activity view;
            if (viewDataType == ViewerActivity.EntityDataType.DriverData && cardActivity.Withdrawal == true)
            {
                cardActivity.DriverCardNumber = string.Empty;
                cardActivity.DriverForenames = string.Empty;
                cardActivity.DriverSurname = string.Empty;
            }

            return includeWithdrawals;
        }
    }
}
