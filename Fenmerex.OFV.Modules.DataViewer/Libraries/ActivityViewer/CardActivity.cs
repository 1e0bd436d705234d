using System;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer.Interfaces;

namespace Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer
{
    /// <summary>
    /// One activity period of a driver card or vehicle unit download.
    /// </summary>
    public class CardActivity : ICommonActivityData
    {
        #region Enums

        /// <summary>
        /// Activity kinds; the first four follow the tachograph's activity codes.
        /// </summary>
        public enum ActivityType
        {
            BreakRest = 0,
            Break = BreakRest,
            Available = 1,
            OtherWork = 2,
            Drive = 3,
            Driving = Drive,
            Ferry = 4,
            OutOfScope = 5
        }

        /// <summary>
        /// Whether the card was in the vehicle unit during the activity.
        /// </summary>
        public enum ActivityCardStatus
        {
            Inserted = 0,
            NotInserted = 1
        }

        /// <summary>
        /// Where an activity was read from (DataSource).
        /// </summary>
        public const int CardSource = 0, VuSource = 1, ManualEntrySource = 2;

        #endregion

        #region Properties

        public string ActivityTypeCode { get; set; }
        public ActivityType ActivityTypeID { get; set; }
        public bool AddedForOOS { get; set; }
        public long CardID { get; set; }
        public int CardStatus { get; set; }
        public long DailyRecordID { get; set; }
        public int DataSource { get; set; }
        public bool DriveInfringement { get; set; }
        public string DriverCardNumber { get; set; }
        public string DriverForenames { get; set; }
        public long DriverID { get; set; }
        public string DriverSurname { get; set; }
        public int DrivingStatus { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public bool IncludeInDayTotal { get; set; } = true;
        public bool OutOfScope { get; set; }

        /// <summary>
        /// False for the driver slot, true for the crew (co-driver) slot.
        /// </summary>
        public bool Slot { get; set; }
        public long UniqueID { get; set; }
        public string VIN { get; set; }
        public string VRN { get; set; }
        public long VehicleID { get; set; }
        public bool Withdrawal { get; set; }

        /// <summary>
        /// Gets whether the driver entered the activity by hand at the vehicle unit.
        /// </summary>
        public bool ManualEntry
        {
            get { return DataSource == ManualEntrySource; }
        }

        public ActivityCardStatus GetCardStatus
        {
            get { return (ActivityCardStatus)CardStatus; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// No driver card is known for the activity.
        /// </summary>
        public bool UnknownDriver()
        {
            return DriverID == 0 || string.IsNullOrEmpty(DriverCardNumber);
        }

        /// <summary>
        /// No vehicle is known for the activity.
        /// </summary>
        public bool UnknownVehicle()
        {
            return VehicleID == 0 || string.IsNullOrEmpty(VRN);
        }

        #endregion
    }
}
