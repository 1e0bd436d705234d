/*
 * The constructor writes rows for three random driver IDs into tblViewerActivity and
 * tblViewerActivityPlace, once per process. Times are written as offsets from Start and turned
 * into dates by At. The tests load these rows as the viewer does, through ViewerActivity.GetData
 * for one slot or DayActivitiesCollection for seven days, and check activities, overlaps, daily
 * locations, totals and the 24-hour zoom. The rule tests for the four-and-a-half-hour limit skip
 * the database: they pass built activity lists to SetActivities.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;
using Fenmerex.OFV.Modules.DataViewer.Model;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using OFV.Tests.BL;
using Xunit;
using static Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer.CardActivity;

namespace OFV.Tests.DataViewer
{
    /// <summary>
    /// The seven-day activity viewer's data: activities a test writes to the SQL Server stand-in, loaded per
    /// driver/crew slot by ViewerActivity and cut into days by DayActivitiesCollection, as the viewer loads them.
    /// </summary>
    public class ActivityViewerTests
    {
        /// <summary>
        /// Start is midnight on 5 Jan 2026, and every At offset counts from it.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2026, 1, 5);
        /// <summary>
        /// Driver is a long so that the ActivityID Driver * 100 + n can exceed the int range:
        /// 2,147,483,646 * 100 ≈ 2.1e11.
        /// </summary>
        private static readonly long Driver = new Random().Next(1000000, int.MaxValue);
        /// <summary>
        /// The IDs next to Driver give ActivityIDs that cannot collide, because (Driver + 1) * 100
        /// + 10 is still above Driver * 100 + 11.
        /// </summary>
        private static readonly long CrewOnlyDriver = Driver + 1;
        private static readonly long LateDriver = Driver + 2;
        /// <summary>
        /// xUnit builds a new instance for every test, so this static flag keeps the rows from
        /// being inserted again. The static IDs keep one value for the whole process.
        /// </summary>
        private static bool written;

        public ActivityViewerTests()
        {
            if (written) return;
            written = true;
            // day 0: 5 h driving with no break (the last 30 min infringe), a 45 min break, a drive overlapped by an available period
            Add(1, ActivityType.OtherWork, "06:00", "06:30");
            // Trace: 06:30 to 11:30 is 300 min of driving. The 270-minute limit is reached at
            // 11:00, so the infringement runs 11:00 to 11:30, 30 min, as asserted below.
            Add(2, ActivityType.Drive, "06:30", "11:30");
            Add(3, ActivityType.BreakRest, "11:30", "12:15");
            Add(4, ActivityType.Drive, "12:15", "13:00");
            Add(5, ActivityType.Available, "12:45", "13:15");
            Add(6, ActivityType.BreakRest, "13:15", "14:00");
            // This drive falls on day 2 (7 Jan), so day 1 has no slot-0 activity.
            Add(7, ActivityType.Drive, "2d 08:00", "2d 09:00");
            // This activity is in the crew slot (slot 1), so it appears only when slot 1 is
            // loaded.
            Add(8, ActivityType.Drive, "1d 10:00", "1d 11:00", slot: 1);
            // The vehicle-unit source is loaded for a driver only when allData is true.
            Add(9, ActivityType.Drive, "3d 08:00", "3d 09:00", source: VuSource);
            // This driver has data only in slot 1, which EmptyDriverSlot tests.
            Add(10, ActivityType.Drive, "1d 10:00", "1d 11:00", slot: 1, driver: CrewOnlyDriver);
            // Trace: the drive runs from day 6 20:00 to day 7 01:00, 300 min. Its infringement,
            // 00:30 to 01:00, falls on day 7, outside the seven charted days 0 to 6.
            Add(11, ActivityType.Drive, "6d 20:00", "7d 01:00", driver: LateDriver);
            // The driver's entry (type 0) is at 06:00 in Bavaria and exit (type 1) at 14:00 in
            // Hesse. The third row gives the driver's ID as a VehicleID with an entry at 05:00
            // (the @vehicle parameter) in Lyon and no exit.
            Run("INSERT INTO tblViewerActivityPlace (DriverID, EntryTime, EntryType, Country, Place) VALUES (@driver, @start, 0, 'Germany', 'Bavaria');" +
                "INSERT INTO tblViewerActivityPlace (DriverID, EntryTime, EntryType, Country, Place) VALUES (@driver, @end, 1, 'Germany', 'Hesse');" +
                "INSERT INTO tblViewerActivityPlace (VehicleID, EntryTime, EntryType, Country, Place) VALUES (@driver, @vehicle, 0, 'France', 'Lyon')",
                new SqlParameter("@driver", Driver), new SqlParameter("@start", At("06:00")), new SqlParameter("@end", At("14:00")), new SqlParameter("@vehicle", At("05:00")));
        }

        private static void Add(int n, ActivityType type, string start, string end, int slot = 0, int source = CardSource, long? driver = null)
        {
            // The ActivityID is the driver ID * 100 + n, so tests recover n by subtracting Driver
            // * 100. The same ID is written as both DriverID and VehicleID, which the vehicle
            // query in CrewSlotAllDataAndVehicle depends on.
            Run("INSERT INTO tblViewerActivity (ActivityID, ActivityTypeID, StartTime, EndTime, Slot, DataSource, DriverID, DriverCardNumber, DriverSurname, VehicleID, VRN) " +
                "VALUES (@id, @type, @start, @end, @slot, @source, @driver, 'DB123', 'Driver', @driver, 'AB12 CDE')",
                new SqlParameter("@id", (driver ?? Driver) * 100 + n), new SqlParameter("@type", (int)type), new SqlParameter("@start", At(start)),
                new SqlParameter("@end", At(end)), new SqlParameter("@slot", slot), new SqlParameter("@source", source), new SqlParameter("@driver", driver ?? Driver));
        }

        /// <summary>
        /// Runs SQL on the main database the client's settings name.
        /// </summary>
        internal static void Run(string sql, params SqlParameter[] parameters)
        {
            using (var connection = Wizards.Connection())
            {
                var command = new SqlCommand(sql, connection);
                // The parameters are attached as passed, so each SQL text must use exactly the
                // names its caller supplies.
                command.Parameters.AddRange(parameters);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private static DateTime At(string time)
        {
            var parts = time.Split(' ');
            // Trace: "2d 08:00" splits into "2d" and "08:00", giving Start + 2 days + 8 h = 7 Jan
            // 08:00. A plain "10:07" gives Start + 10 h 7 min.
            return Start.AddDays(parts.Length > 1 ? int.Parse(parts[0].TrimEnd('d')) : 0).Add(TimeSpan.Parse(parts.Last()));
        }

        private static ViewerActivity Load(int slot, bool allData)
        {
            var viewerActivity = new ViewerActivity();
            // The window runs from Start to 2 s before the end of day 8, so every written activity
            // falls inside it.
            viewerActivity.GetData(ViewerActivity.EntityDataType.DriverData, Driver, slot, Start, Start.AddDays(8).AddSeconds(-2),
                AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName, AppConfiguration.OFVSQLUser, AppConfiguration.OFVSQLUserPassword, allData);
            return viewerActivity;
        }

        [Fact]
        public void DriverSlot_LoadsActivitiesOverlapsAndFourAndAHalfHourInfringements()
        {
            var data = Load(0, false);

            // Activity 5 (Available) is missing from Activities because it overlaps drive 4 and is
            // reported in Overlaps instead. Activity 8 is in slot 1, and activity 9 has the
            // vehicle-unit source while allData is false.
            Assert.Equal(new long[] { 1, 2, 3, 4, 6, 7 }, data.Activities.Select(a => a.UniqueID - Driver * 100));
            var overlap = Assert.Single(data.Overlaps);
            // The overlap keeps the Available period's own times, 12:45 to 13:15.
            Assert.Equal(At("12:45"), overlap.StartTime);
            Assert.Equal(At("13:15"), overlap.EndTime);
            Assert.Equal(ActivityType.Available, Assert.Single(overlap.ColActivity).ActivityTypeID);
            var infringement = Assert.Single(data.FourAndAHalfHourInfingements);
            Assert.Equal(At("11:00"), infringement.StartTime);
            Assert.Equal(30, infringement.Duration);
        }

        [Fact]
        public void DailyLocations_GiveTheDaysFirstStartAndLastEnd_OfTheDriverOrOfTheVehicleWithTheSameId()
        {
            var viewerActivity = new ViewerActivity(AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName,
                AppConfiguration.OFVSQLUser, AppConfiguration.OFVSQLUserPassword);

            viewerActivity.GetDailyLocationData(ViewerActivity.EntityDataType.DriverData, Driver, Start, Start.AddDays(1).AddSeconds(-1));
            // On day 0, the first start is the 06:00 entry and the last end is the 14:00 exit.
            Assert.Equal("Germany, Bavaria", viewerActivity.StartLocationResources[0]);
            Assert.Equal("Germany, Hesse", viewerActivity.EndLocationResources[0]);
            // GetData also fills StartLocations, with one entry for the one day that has a
            // location.
            Assert.Equal(new[] { "Germany, Bavaria" }, Load(0, false).StartLocations);

            viewerActivity.GetDailyLocationData(ViewerActivity.EntityDataType.VehicleData, Driver, Start, Start.AddDays(1).AddSeconds(-1));
            Assert.Equal("France, Lyon", viewerActivity.StartLocationResources[0]);
            // The vehicle row has an entry and no exit, so its end is an empty string, not null.
            Assert.Equal(string.Empty, viewerActivity.EndLocationResources[0]);

            viewerActivity.GetDailyLocationData(ViewerActivity.EntityDataType.DriverData, Driver, Start.AddDays(1), Start.AddDays(2));
            // Day 1 has no location rows, so its start is an empty string.
            Assert.Equal(string.Empty, viewerActivity.StartLocationResources[0]);
        }

        [Fact]
        public void CrewSlotAllDataAndVehicle_LoadTheirOwnRows()
        {
            // Slot 1 holds only activity 8.
            Assert.Equal(At("1d 10:00"), Assert.Single(Load(1, false).Activities).StartTime);
            Assert.Contains(Load(0, true).Activities, a => a.DataSource == VuSource);
            Assert.DoesNotContain(Load(0, false).Activities, a => a.DataSource == VuSource);
            var vehicle = new ViewerActivity();
            vehicle.GetData(ViewerActivity.EntityDataType.VehicleData, Driver, 0, Start, Start.AddDays(8),
                AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName, AppConfiguration.OFVSQLUser, AppConfiguration.OFVSQLUserPassword, false);
            // Loading the same ID as a vehicle returns only activity 9, the vehicle-unit row,
            // although every row carries that ID as its VehicleID.
            Assert.Equal(VuSource, Assert.Single(vehicle.Activities).DataSource); // a vehicle's own data: its unit's
        }

        [Fact]
        public void SevenDays_HoldEachDaysActivitiesTotalsOverlapsAndInfringements()
        {
            var days = new DayActivitiesCollection(ViewerActivity.EntityDataType.DriverData, Driver, 0, Start, 7, false);

            Assert.True(days.CollectionHasData);
            Assert.Equal("DB123", days.CardNumber);
            // Take(7) limits the check to the first seven entries, whatever the list holds beyond
            // them. The days start at successive midnights from Start.
            Assert.Equal(Enumerable.Range(0, 7).Select(d => Start.AddDays(d)), days.DayActivitiesSevenDayList.Take(7).Select(d => d.StartDateTime));
            var day0 = days.DayActivitiesSevenDayList[0];
            // Driving is 300 + 45 = 345 min. Activity 7 belongs to day 2, and activity 8 to slot
            // 1.
            Assert.Equal(TimeSpan.FromMinutes(345), day0.DriveTotal);
            // The breaks are 11:30 to 12:15 and 13:15 to 14:00, 45 min each.
            Assert.Equal(TimeSpan.FromMinutes(90), day0.BreakTotal);
            Assert.Equal(TimeSpan.FromMinutes(30), day0.AvailableTotal); // the overlap's activity counts too
            Assert.Single(day0.Overlaps);
            Assert.Single(day0.FourAndAHalfHourInfringements);
            Assert.Empty(days.DayActivitiesSevenDayList[1].Activities);
            // Activity 7 is day 2's only slot-0 activity.
            Assert.Single(days.DayActivitiesSevenDayList[2].Activities);

            // The last day's drive runs past midnight: its infringement falls on no charted day.
            var late = new DayActivitiesCollection(ViewerActivity.EntityDataType.DriverData, LateDriver, 0, Start, 7, false);
            // Day 6 holds the late drive.
            Assert.Single(late.DayActivitiesSevenDayList[6].Activities);
        }

        [Fact]
        public void EmptyDriverSlot_HasNoData_WhileItsCrewSlotHas()
        {
            Assert.False(new DayActivitiesCollection(ViewerActivity.EntityDataType.DriverData, CrewOnlyDriver, 0, Start, 7, false).CollectionHasData);
            Assert.True(new DayActivitiesCollection(ViewerActivity.EntityDataType.DriverData, CrewOnlyDriver, 1, Start, 7, false).CollectionHasData);
        }

        [Fact]
        public void TwentyFourHourZoom_StartsOnTheQuarterHour_AndCropsTheActivityRunningAcrossIt()
        {
            var days = new DayActivitiesCollection(ViewerActivity.EntityDataType.DriverData, Driver, 0, Start, 7, false);
            DateTime zoomStart = At("10:07");

            // zoomStart is passed by ref because it is moved back to the quarter hour: 10:07 →
            // 10:00.
            var zoom = days.Get24HrZoomActivities(ref zoomStart, 0);

            Assert.Equal(At("10:00"), zoomStart);
            Assert.Equal(At("10:00"), zoom.Activities[0].StartTime);
            // Activity 2 (06:30 to 11:30) is cropped to start at the zoom's 10:00 start. With
            // activities 3, 4 and 6, that makes four.
            Assert.Equal(At("11:30"), zoom.Activities[0].EndTime);
            Assert.Equal(4, zoom.Activities.Count);
            Assert.Same(zoom, days.DayActivities24HrZoomList[0]);
            // Cropping is applied to the zoom's own activities and leaves the seven-day list
            // unchanged: its activity 2 still starts at 06:30.
            Assert.Equal(At("06:30"), days.DayActivitiesSevenDayList[0].Activities[1].StartTime); // the seven-day data stays whole
        }

        [Fact]
        public void FourAndAHalfHours_AreResetBySplitBreakOfFifteenThenThirty_NotOfTenThenThirty()
        {
            Func<int, ViewerActivity> drive = firstBreak =>
            {
                var viewer = new ViewerActivity();
                DateTime t = Start;
                // Drive and break alternate: drive 180, break firstBreak, drive 60, break 30,
                // drive 120. Each activity starts where the previous one ended.
                viewer.SetActivities(new[] { 180, firstBreak, 60, 30, 120 }.Select((minutes, i) =>
                {
                    var a = new CardActivity { ActivityTypeID = i % 2 == 0 ? ActivityType.Drive : ActivityType.BreakRest, StartTime = t, EndTime = t.AddMinutes(minutes), UniqueID = i };
                    t = a.EndTime;
                    return a;
                }).ToList());
                return viewer;
            };

            // A 15-minute break followed by a 30-minute break counts as a split break. It resets
            // the count, so the final 120 min start from zero.
            Assert.Empty(drive(15).FourAndAHalfHourInfingements);
            // Trace with 10 then 30: there is no reset, so driving reaches 180 + 60 = 240 min. The
            // limit of 270 comes 30 min into the last drive, at minute 310, and the remaining 90
            // min infringe. ActivityIndex 4 is that fifth activity.
            var infringement = Assert.Single(drive(10).FourAndAHalfHourInfingements);
            Assert.Equal(Start.AddMinutes(180 + 10 + 60 + 30 + 30), infringement.StartTime);
            Assert.Equal(90, infringement.Duration);
            Assert.Equal(4, infringement.ActivityIndex);
        }

        [Fact]
        public void FourAndAHalfHours_AreCountedPerDriver_AndTimeWithNoRecordCountsAsABreak()
        {
            Func<long[], int, ViewerActivity> drive = (drivers, gap) =>
            {
                var viewer = new ViewerActivity();
                DateTime t = Start;
                viewer.SetActivities(new[] { 200, 100, 100 }.Select((minutes, i) =>
                {
                    var a = new CardActivity { ActivityTypeID = ActivityType.Drive, DriverID = drivers[i], StartTime = t, EndTime = t.AddMinutes(minutes), UniqueID = i };
                    // Only the first activity is followed by a gap. The others start where the
                    // previous one ended.
                    t = a.EndTime.AddMinutes(i == 0 ? gap : 0);
                    return a;
                }).ToList());
                return viewer;
            };

            // Trace with a gap of 45: the gap counts as a break and resets driver 1, so 200 then
            // 100 min never exceed 270.
            Assert.Empty(drive(new long[] { 1, 2, 1 }, 0).FourAndAHalfHourInfingements); // the first driver's 100 minutes off driving end his period
            Assert.Empty(drive(new long[] { 1, 1, 2 }, 45).FourAndAHalfHourInfingements);
            // Trace with a gap of 44: driver 1's 200 + 100 min are not reset. The limit is reached
            // 70 min into the second drive, at minute 200 + 44 + 70, and its last 30 min infringe.
            // Driver 2's 100 min do not count toward driver 1.
            var infringement = Assert.Single(drive(new long[] { 1, 1, 2 }, 44).FourAndAHalfHourInfingements);
            Assert.Equal(Start.AddMinutes(200 + 44 + 70), infringement.StartTime);
            Assert.Equal(30, infringement.Duration);
        }
    }
}
