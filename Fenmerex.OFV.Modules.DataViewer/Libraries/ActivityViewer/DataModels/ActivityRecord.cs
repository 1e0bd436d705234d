/*
 * Maps one row of the activity procedure onto a CardActivity column by column. The text columns go
 * through Text, so a database null becomes an empty string. The number, date and flag columns get
 * no such guard, so a null in any of them makes Convert throw.
 */
using System;
using System.Data;

namespace Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer.DataModels
{
    /// <summary>
    /// Reads the rows of the activity viewer's procedures.
    /// </summary>
    internal static class ActivityRecord
    {
        /// <summary>
        /// One row of Users.usp_ViewerActivities_Select as a card activity.
        /// </summary>
        public static CardActivity ToCardActivity(IDataRecord r)
        {
            // ActivityTypeID is read twice: once cast to the enum, and once kept as the text of
            // its number in ActivityTypeCode. For example, a 3 gives the enum value 3 and the code
            // "3".
            return new CardActivity
            {
                UniqueID = Convert.ToInt64(r["ActivityID"]),
                ActivityTypeID = (CardActivity.ActivityType)Convert.ToInt32(r["ActivityTypeID"]),
                ActivityTypeCode = Convert.ToString(r["ActivityTypeID"]),
                StartTime = Convert.ToDateTime(r["StartTime"]),
                EndTime = Convert.ToDateTime(r["EndTime"]),
                Slot = Convert.ToBoolean(r["Slot"]),
                DataSource = Convert.ToInt32(r["DataSource"]),
                CardStatus = Convert.ToInt32(r["CardStatus"]),
                DrivingStatus = Convert.ToInt32(r["DrivingStatus"]),
                OutOfScope = Convert.ToBoolean(r["OutOfScope"]),
                Withdrawal = Convert.ToBoolean(r["Withdrawal"]),
                DailyRecordID = Convert.ToInt64(r["DailyRecordID"]),
                CardID = Convert.ToInt64(r["CardID"]),
                DriverID = Convert.ToInt64(r["DriverID"]),
                DriverCardNumber = Text(r["DriverCardNumber"]),
                DriverForenames = Text(r["DriverForenames"]),
                DriverSurname = Text(r["DriverSurname"]),
                VehicleID = Convert.ToInt64(r["VehicleID"]),
                VRN = Text(r["VRN"]),
                VIN = Text(r["VIN"])
            };
        }

        private static string Text(object value)
        {
            // Only DBNull is mapped to the empty string; every other value, a number included,
            // goes through Convert.ToString.
            return value == DBNull.Value ? string.Empty : Convert.ToString(value);
        }
    }
}
