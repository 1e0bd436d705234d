/*
 * Runs each report wizard from the Reports menu to the print preview and checks the DataTable that
 * the preview's local report holds, row by row, as pipe-joined strings. The constructor sets an
 * Admin principal, composes the app and inserts two drivers and two vehicles with random ids. Each
 * instance also picks a random far-future day, _day, so the rows a test writes with T(day, time)
 * don't mix with other data. The page helpers fill the active page and call Next, so they must be
 * called in the order the wizard shows its pages. Data also checks the note data source, the
 * creation-date parameter and the column names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Xml.Linq;
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.Ext.Reports;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.Host.Application;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Reports;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.UI.Libraries.App.ViewHelpers;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Microsoft.Practices.Unity;
using Xunit;
using IoC = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;
using Res = Fenmerex.OFV.Resources.Properties.Fleetviewer;

namespace OFV.Tests.BL.Reports
{
    /// <summary>
    ///     The report wizards from the Reports menu through the shell to the print preview, with the models the
    ///     client's composition registers, on rows a test writes to the stand-in's main database (its own drivers,
    ///     vehicles and days, so that other rows never match). Checked: the rows the preview's data source holds.
    /// </summary>
    public class ReportWizardTests
    {
        /// <summary>
        /// One generator shared by all instances supplies every random id and day.
        /// </summary>
        private static readonly Random Random = new Random();
        /// <summary>
        /// Random driver ids; the inserted rows carry the card numbers X1 and Y1 that the expected
        /// rows show.
        /// </summary>
        private readonly int _x = Random.Next(1000000, int.MaxValue), _y = Random.Next(1000000, int.MaxValue);
        private readonly int _v1 = Random.Next(1000000, int.MaxValue), _v2 = Random.Next(1000000, int.MaxValue);
        /// <summary>
        /// A random day up to 20000 days after the base date. Rows written at T(-1) or T(2) fall
        /// outside a Range(0, 1) period and test its edges.
        /// </summary>
        private readonly DateTime _day = new DateTime(2050, 1, 1).AddDays(Random.Next(0, 20000));

        public ReportWizardTests()
        {
            // Admin role, matching the Maintenance tests' principal setup.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("reporter"), new[] { "Admin" });
            var container = AppComposition.Compose(AppDomain.CurrentDomain.BaseDirectory, new WindowManagerDouble());
            Sql("INSERT INTO tblDriver (DriverID, CardNumber, Forenames, Surname) VALUES (@p0, 'X1', 'Ann', 'Lee'), (@p1, 'Y1', 'Bo', 'Ray')", _x, _y);
            Sql("INSERT INTO tblVehicle (VehicleID, VRN) VALUES (@p0, 'AA1'), (@p1, 'BB2')", _v1, _v2);
        }

        [Fact]
        public void BackupLog_ListsEveryBackupLatestFirst()
        {
            var file = Guid.NewGuid().ToString("N");
            Sql("INSERT INTO tblBackupLog (BackupDate, BackupType, FileName, UserName) VALUES (@p0, 0, @p2, 'ann'), (@p1, 1, @p3, 'bo')",
                _day, _day.AddDays(1), file + "1", file + "2");

            var shell = Open(typeof(BackupLogStandAloneReportWizardDefinition));
            var preview = Preview(shell);
            var rows = Rows(Data(preview));
            // Rows has already copied the table with ToList, so deleting the log rows here can't
            // change what is asserted.
            Sql("DELETE FROM tblBackupLog WHERE FileName LIKE @p0", file + "%");  // leaves no future backup to the reminders
            Assert.False(preview.CanNext);
            // Latest first: the day-after server backup (type 1) comes before the desktop one
            // (type 0). Rows are filtered by this test's file names because the log holds other
            // rows too.
            Assert.Equal(new[] { S(1, "00:00") + "|" + Res.BackupDatabaseServer + "|" + file + "2|bo", S(0, "00:00") + "|" + Res.BackupDatabase + "|" + file + "1|ann" },
                rows.Where(r => r.Contains(file)));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void C26_DownloadReminders_RateTheDaysSinceTheLastDownloadAgainstTheSettings(bool card)
        {
            // The first settings row gives the green and amber limits, taken from the card columns
            // or the vehicle-unit columns by position.
            var limits = Query("SELECT CardGreen, CardAmber, VUGreen, VUAmber FROM tblReminderSettings");
            int green = Convert.ToInt32(limits[card ? 0 : 2]), amber = Convert.ToInt32(limits[card ? 1 : 3]);
            // The third owner is created with no downloads at all, so its row shows empty date and
            // days and a red warning; Rows turns the DBNull values into empty strings.
            var owners = card ? new[] { _x, _y, _x + 1 } : new[] { _v1, _v2, _v1 + 1 };
            Sql(card ? "INSERT INTO tblDriver (DriverID, CardNumber, Forenames, Surname) VALUES (@p0, 'Z1', 'Cy', 'Zed')" : "INSERT INTO tblVehicle (VehicleID, VRN) VALUES (@p0, 'CC3')", owners[2]);
            // The first owner has two downloads, and only the later one (green days ago at 09:00)
            // counts, so it is rated OK. With green 7, for example, the row reads 7 days. These
            // dates use DateTime.Today, not _day, because reminders count back from today.
            Download(card ? 0 : 1, owners[0], DateTime.Today.AddDays(-green - 1), null);
            Download(card ? 0 : 1, owners[0], DateTime.Today.AddDays(-green).AddHours(9), null);
            // A download exactly amber days ago is rated with the amber warning.
            Download(card ? 0 : 1, owners[1], DateTime.Today.AddDays(-amber), null);

            var shell = Open(card ? typeof(CardDownloadReminderReportWizardDefinition) : typeof(VuDownloadReminderReportWizardDefinition));
            Select<IReminder>(shell, owners);
            var preview = Preview(shell);
            var ok = card ? Res.ofvrptCardOK : Res.ofvrptVehicleUnitOK;
            Assert.Equal(new[] { (card ? "Ann Lee|" : "AA1|") + DateTime.Today.AddDays(-green).ToString("yyyy-MM-dd") + " 09:00|" + green + "|" + ok,
                                 (card ? "Bo Ray|" : "BB2|") + DateTime.Today.AddDays(-amber).ToString("yyyy-MM-dd") + " 00:00|" + amber + "|" + Res.ofvrptAmberWarning,
                                 (card ? "Cy Zed" : "CC3") + "|||" + Res.ofvrptRedWarning },
                Rows(Data(preview)));
            var parameter = preview.ReportPreview.LocalReport.Parameters[card ? "CardAmberParam" : "VUAmberParam"];
            // The amber parameter text is formatted with both limits, green first.
            Assert.Equal(string.Format(Res.ofvDownloadReminderAmber, green, amber), parameter.Values.Single());
        }

        [Fact]
        public void DriverActivityTotals_SumTheDriversOwnActivitiesInThePeriod()
        {
            // Worked example over the period from day 0 to day 1. Card driving is 240 + 60 (slot 1
            // counts) = 300, work is 30 and availability is 45. Rest is 45, plus 120 of the rest
            // that began the day before, plus 60 of the rest running into day 2, giving 225. The
            // vehicle-unit record and the day-2 drive are left out. Expected row: 300|30|45|225.
            Activity(_x, 0, 2, T(0, "06:00"), T(0, "06:30"));
            Activity(_x, 0, 3, T(0, "06:30"), T(0, "10:30"));
            Activity(_x, 0, 0, T(0, "10:30"), T(0, "11:15"));
            Activity(_x, 0, 1, T(0, "11:15"), T(0, "12:00"));
            Activity(_x, 0, 3, T(1, "08:00"), T(1, "09:00"), slot: 1);
            Activity(_x, 1, 3, T(1, "12:00"), T(1, "13:00"));  // the vehicle unit's record
            Activity(_x, 0, 0, T(-1, "22:00"), T(0, "02:00")); // counts from the period's start
            Activity(_x, 0, 0, T(1, "23:00"), T(2, "01:00"));  // counts up to the period's end
            Activity(_x, 0, 3, T(2, "08:00"), T(2, "09:00"));  // after the period
            Activity(_y, 0, 3, T(1, "08:00"), T(1, "08:15"));

            var shell = Open(typeof(DriverActivityTotalsReportWizardDefinition));
            Select<IDriverDTO>(shell, _x, _y);
            Range(shell, 0, 1);
            var preview = Preview(shell);
            Assert.Equal(new[] { "Ann Lee (X1)|300|30|45|225", "Bo Ray (Y1)|15|0|0|0" }, Rows(Data(preview)));
            // With room for 1000 lines, both rows and the note line print, with columns separated
            // by two spaces.
            Assert.Equal(new[] { "Ann Lee (X1)  300  30  45  225", "Bo Ray (Y1)  15  0  0  0", "checked" }, Printed(preview, 1000));
            // With room for only two lines, just two come back, and Printed asserts that more
            // pages follow.
            Assert.Equal(2, Printed(preview, 2).Count);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void DriverDistance_FromTheOdometerValuesOfTheCardInsertions(int option)
        {
            // Worked example: driver X1 drove AA1 from 1000 to 1300 on day 0 (two insertions
            // joined), BB2 from 5000 to 5040, and AA1 from 1300 to 1400 on day 1, 440 in all. The
            // day-2 insertion is outside the period.
            Distances();
            var shell = Open(typeof(DriverDistanceReportWizardDefinition), option);
            if (option == 0)
            {
                SelectOne<IDriverDTO>(shell, _x);
                Range(shell, 0, 1);
                Assert.Equal(new[] { "Ann Lee (X1)|" + S(0, "00:00") + "|AA1|1000|1300|300", "Ann Lee (X1)|" + S(0, "00:00") + "|BB2|5000|5040|40",
                                     "Ann Lee (X1)|" + S(1, "00:00") + "|AA1|1300|1400|100" }, Rows(Data(Preview(shell))));
                return;
            }
            Select<IDriverDTO>(shell, _x, _y);
            Range(shell, 0, 1);
            // The summary gives one row per selected driver. The second driver's only insertion
            // gives 5100 - 5040 = 60.
            Assert.Equal(new[] { "Ann Lee (X1)|2|440", "Bo Ray (Y1)|1|60" }, Rows(Data(Preview(shell))));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EventsAndFaults_OfThePeriodByDateOrVehicle(bool byVehicle)
        {
            // One event falls outside the period (day 2). Each event ends one minute after it
            // starts, and its resource key is shown as the resolved text.
            Event("ofvCardInsertionWhileDriving", false, T(0, "10:00"), "ZZ9", "X1");
            Event("ofvInsertionOfNonValidCard", true, T(0, "08:00"), "AA1", "Y1");
            Event("ofvOverSpeeding", false, T(1, "09:00"), "AA1", "X1", 100);
            Event("ofvOverSpeeding", false, T(2, "09:00"), "AA1", "X1", 100);

            var shell = Open(typeof(EventsAndFaultsReportWizardDefinition));
            Range(shell, 0, 1);
            Sort(shell, byVehicle ? Res.ofvVehicle : Res.ofvDate);
            var rows = new[]
            {
                Res.ofvInsertionOfNonValidCard + "|True|" + S(0, "08:00") + "|" + S(0, "08:01") + "|AA1|Y1",
                Res.ofvCardInsertionWhileDriving + "|False|" + S(0, "10:00") + "|" + S(0, "10:01") + "|ZZ9|X1",
                Res.ofvOverSpeeding + "|False|" + S(1, "09:00") + "|" + S(1, "09:01") + "|AA1|X1"
            };
            // Sorted by vehicle, AA1 rows come before ZZ9, and date order holds within the same
            // vehicle.
            Assert.Equal(byVehicle ? new[] { rows[0], rows[2], rows[1] } : rows, Rows(Data(Preview(shell))));
        }

        [Fact]
        public void FourAndAHalfHourDriveWarning_FindsTheDrivingPastTheLimitBeforeTheBreakDue()
        {
            // Worked example: 5 hours of driving from 06:30 passes 4.5 hours at 11:00, giving the
            // row 11:00 to 11:30 (30). The 45-minute break resets the count. Then 3 hours plus
            // 1:45 of driving, with only a 15-minute break between, reaches 4.5 hours at 17:45,
            // giving the row 17:45 to 18:00 (15). The second driver's 4 hours give no row.
            Activity(_x, 0, 3, T(0, "06:30"), T(0, "11:30"));
            Activity(_x, 0, 0, T(0, "11:30"), T(0, "12:15"));
            Activity(_x, 0, 3, T(0, "13:00"), T(0, "16:00"));
            Activity(_x, 0, 0, T(0, "16:00"), T(0, "16:15"));  // the first part of a split break only
            Activity(_x, 0, 3, T(0, "16:15"), T(0, "18:00"));
            Activity(_y, 0, 3, T(0, "06:00"), T(0, "10:00"));

            var shell = Open(typeof(FourAndAHalfHourDriveWarningReportWizardDefinition));
            Select<IDriverDTO>(shell, _x, _y);
            Range(shell, 0, 0);
            Assert.Equal(new[] { "Ann Lee (X1)|" + S(0, "11:00") + "|" + S(0, "11:30") + "|30", "Ann Lee (X1)|" + S(0, "17:45") + "|" + S(0, "18:00") + "|15" },
                Rows(Data(Preview(shell))));
        }

        [Fact]
        public void InvalidDigitalSignatures_ListsTheDownloadsOfThePeriodFoundInvalid()
        {
            var name = Guid.NewGuid().ToString("N");
            // Of the five downloads, only the invalid ones inside the period are expected: a valid
            // signature, a missing signature row and a day-2 download are all left out.
            Download(0, _x, T(0, "10:00"), false, name + "1");
            Download(1, _v1, T(0, "11:00"), true, name + "2");
            Download(1, _v1, T(1, "09:00"), false, name + "3");
            Download(1, _v1, T(1, "10:00"), null, name + "4");
            Download(1, _v1, T(2, "09:00"), false, name + "5");

            var shell = Open(typeof(InvalidDigitalSignatureReportWizardDefinition));
            Range(shell, 0, 1);
            Assert.Equal(new[] { S(0, "10:00") + "|" + name + "1|" + Res.ofvDriver, S(1, "09:00") + "|" + name + "3|" + Res.ofvVehicle },
                Rows(Data(Preview(shell))));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void MissingCardDownloads_VehicleUnitActivitiesTheDriversCardDoesNotHold(int option)
        {
            // Vehicle-unit (source 1) rows of driver X1 that the card doesn't hold. The row with
            // cardStatus 1 and the day-2 row drop out.
            Activity(_x, 1, 3, T(0, "08:00"), T(0, "10:00"));
            Activity(_x, 0, 3, T(0, "09:00"), T(0, "09:30"));  // the card holds part of it
            Activity(_x, 1, 3, T(0, "11:00"), T(0, "12:00"));
            Activity(_x, 1, 2, T(0, "13:00"), T(0, "14:00"));
            Activity(_x, 1, 3, T(1, "08:00"), T(1, "09:00"));
            Activity(_x, 1, 3, T(1, "10:00"), T(1, "11:00"), cardStatus: 1);  // no card inserted
            Activity(_x, 1, 3, T(2, "08:00"), T(2, "09:00"));

            var shell = Open(typeof(MissingCardDowloadsReportWizardDefinition), option);
            Range(shell, 0, 1);
            // Option 0 counts per day (2 on day 0, 1 on day 1). Option 1 gives a single row whose
            // 2 and 3 match the two daily rows and their sum.
            Assert.Equal(option == 0 ? new[] { "Ann Lee|" + S(0, "00:00") + "|2", "Ann Lee|" + S(1, "00:00") + "|1" } : new[] { "Ann Lee|2|3" },
                Rows(Data(Preview(shell))));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void MissingVuDownloads_CardActivitiesTheVehicleUnitDoesNotHold(int option)
        {
            // Card rows on vehicle _v1 are matched against vehicle-unit rows by vehicle. The
            // overlapping unit row belongs to the other driver, and the row with vehicle 0 drops
            // out.
            Activity(_x, 0, 3, T(0, "08:00"), T(0, "09:00"), _v1);
            Activity(_y, 1, 3, T(0, "08:30"), T(0, "10:00"), _v1);  // the vehicle unit holds part of it
            Activity(_x, 0, 3, T(0, "10:30"), T(0, "11:00"), _v1);
            Activity(_x, 0, 3, T(1, "07:00"), T(1, "08:00"), _v1);
            Activity(_x, 0, 3, T(1, "09:00"), T(1, "10:00"), 0);  // no vehicle known

            var shell = Open(typeof(MissingVuDownloadsReportWizardDefinition), option);
            Range(shell, 0, 1);
            Assert.Equal(option == 0 ? new[] { "AA1|" + S(0, "00:00") + "|1", "AA1|" + S(1, "00:00") + "|1" } : new[] { "AA1|2|2" },
                Rows(Data(Preview(shell))));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void OverspeedEvents_OfThePeriodByDateDriverOrMaximumSpeed(int sortBy)
        {
            // Only overspeeding events inside the period are listed; the card-insertion event and
            // the day-3 event are not. Event stores an average speed 10 below the maximum, as the
            // last column shows.
            Event("ofvOverSpeeding", false, T(0, "10:00"), "AA1", "C2", 110);
            Event("ofvOverSpeeding", false, T(0, "09:00"), "BB2", "C1", 120);
            Event("ofvOverSpeeding", false, T(1, "08:00"), "AA1", "C1", 125);
            Event("ofvCardInsertionWhileDriving", false, T(0, "11:00"), "AA1", "C1");
            Event("ofvOverSpeeding", false, T(3, "08:00"), "AA1", "C1", 130);

            var shell = Open(typeof(OverspeedEventsReportWizardDefinition));
            Range(shell, 0, 1);
            Sort(shell, new[] { Res.ofvDate, Res.ofvDriver, Res.ofvMaxSpeed }[sortBy]);
            var rows = new[]
            {
                S(0, "09:00") + "|" + S(0, "09:01") + "|BB2|C1|120|110", S(0, "10:00") + "|" + S(0, "10:01") + "|AA1|C2|110|100",
                S(1, "08:00") + "|" + S(1, "08:01") + "|AA1|C1|125|115"
            };
            // By driver, card C1 comes before C2, with date order within a driver. By maximum
            // speed the order is 125, 120, 110, descending.
            Assert.Equal(new[] { rows, new[] { rows[0], rows[2], rows[1] }, new[] { rows[2], rows[0], rows[1] } }[sortBy], Rows(Data(Preview(shell))));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void VehicleDistance_FromTheCardInsertionsOrTheMidnightOdometerValues(int option)
        {
            // Option 2 reads the midnight values: AA1 goes from 1000 on day 0 to 1400 at the
            // midnight after day 1, so 400; BB2 goes from 5000 to 5100. The day-3 value is outside
            // the period.
            Distances();
            var shell = Open(typeof(VehicleDistanceReportWizardDefinition), option);
            if (option == 2)
            {
                Select<IVehicleDTO>(shell, _v1, _v2);
                Range(shell, 0, 1);
                Assert.Equal(new[] { "AA1|1000|1400|400", "BB2|5000|5100|100" }, Rows(Data(Preview(shell))));
                return;
            }
            SelectOne<IVehicleDTO>(shell, _v1);
            Range(shell, 0, 1);
            // Option 0 lists each insertion of AA1 in the period. Option 1 gives one row per day:
            // 1000 to 1300 on day 0 and 1300 to 1400 on day 1.
            Assert.Equal(option == 0
                    ? new[]
                    {
                        "AA1|Ann Lee|" + S(0, "08:00") + "|" + S(0, "12:00") + "|1000|1150|150", "AA1|Ann Lee|" + S(0, "13:00") + "|" + S(0, "17:00") + "|1150|1300|150",
                        "AA1|Ann Lee|" + S(1, "08:00") + "|" + S(1, "10:00") + "|1300|1400|100"
                    }
                    : new[] { "AA1|" + S(0, "00:00") + "|1000|1300|300", "AA1|" + S(1, "00:00") + "|1300|1400|100" },
                Rows(Data(Preview(shell))));
        }

        [Fact]
        public void EmptySelectionIsRefused_AndAnInactiveDriverIsNotListed()
        {
            // An inactive driver is left off the selection list.
            Sql("UPDATE tblDriver SET IsActive = 0 WHERE DriverID = @p0", _y);
            var shell = Open(typeof(DriverActivityTotalsReportWizardDefinition));
            var page = (PageMultiSelectItemViewModel<IDriverDTO>)shell.ActiveItem;
            // Next is refused on the freshly opened page.
            Assert.False(shell.CanNext);
            Assert.Contains(page.DataCollection, item => item.Id == _x);
            Assert.DoesNotContain(page.DataCollection, item => item.Id == _y);
        }

        #region Data

        /// <summary>Card insertions of both drivers in both vehicles, and the vehicles' midnight odometer values.</summary>
        private void Distances()
        {
            Insertion(_x, _v1, T(0, "08:00"), T(0, "12:00"), 1000, 1150);
            Insertion(_x, _v1, T(0, "13:00"), T(0, "17:00"), 1150, 1300);
            Insertion(_x, _v2, T(0, "18:00"), T(0, "19:00"), 5000, 5040);
            Insertion(_x, _v1, T(1, "08:00"), T(1, "10:00"), 1300, 1400);
            Insertion(_x, _v1, T(2, "08:00"), T(2, "10:00"), 1400, 1500);
            Insertion(_y, _v2, T(1, "08:00"), T(1, "09:00"), 5040, 5100);
            foreach (var value in new[] { Tuple.Create(_v1, 0, 1000), Tuple.Create(_v1, 1, 1300), Tuple.Create(_v1, 2, 1400), Tuple.Create(_v1, 3, 1600),
                                          Tuple.Create(_v2, 0, 5000), Tuple.Create(_v2, 2, 5100) })
            {
                // Each tuple holds a vehicle, a day offset from _day and the odometer reading at
                // that midnight.
                Sql("INSERT INTO tblVuOdometerMidnight (VehicleID, OdometerDate, Odometer) VALUES (@p0, @p1, @p2)", value.Item1, _day.AddDays(value.Item2), value.Item3);
            }
        }

        private void Insertion(int driver, int vehicle, DateTime from, DateTime to, int start, int end)
        {
            Sql("INSERT INTO tblCardInsertion (DriverID, VehicleID, InsertionTime, WithdrawalTime, OdometerInsertion, OdometerWithdrawal) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                driver, vehicle, from, to, start, end);
        }

        /// <summary>An activity period: source 0 card, 1 vehicle unit; type 0 rest, 1 available, 2 work, 3 drive.</summary>
        private void Activity(int driver, int source, int type, DateTime start, DateTime end, int? vehicle = null, int slot = 0, int cardStatus = 0)
        {
            Sql("INSERT INTO tblViewerActivity (ActivityID, ActivityTypeID, StartTime, EndTime, Slot, DataSource, CardStatus, DriverID, DriverForenames, DriverSurname, VehicleID, VRN) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, 'AA1')",
                (long)Random.Next() * 1000 + Random.Next(1000), type, start, end, slot, source, cardStatus, driver, driver == _x ? "Ann" : "Bo", driver == _x ? "Lee" : "Ray",
                vehicle ?? _v1);
        }

        /// <summary>
        /// The end is one minute after the start, and the average speed is the maximum minus 10;
        /// both speeds are NULL when no maximum is given.
        /// </summary>
        private void Event(string key, bool fault, DateTime start, string vrn, string card, int? maxSpeed = null)
        {
            Sql("INSERT INTO tblEventFault (EventFaultID, IsFault, EventFaultResKey, StartTime, EndTime, VRN, DriverCardNumber, MaxSpeed, AverageSpeed) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                (long)Random.Next() * 1000 + Random.Next(1000), fault, key, start, start.AddMinutes(1), vrn, card,
                (object)maxSpeed ?? DBNull.Value, maxSpeed.HasValue ? (object)(maxSpeed - 10) : DBNull.Value);
        }

        /// <summary>A download (type 0 card, 1 vehicle unit) and, unless null, whether its signature is valid.</summary>
        private void Download(int type, int owner, DateTime date, bool? signatureValid, string name = "file")
        {
            var id = Random.Next();
            Sql("INSERT INTO tblDownloadFile (DownloadFileID, FileName, DownloadDate, FileType, DriverID, VehicleID, FileData) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                id, name, date, type, type == 0 ? owner : 0, type == 0 ? 0 : owner, new byte[] { 1 });
            // With no signature row, the download is neither valid nor invalid, and the signature
            // report leaves it out.
            if (signatureValid.HasValue)
            {
                Sql("INSERT INTO tblDownloadFileSignature (DownloadFileID, SignatureValid) VALUES (@p0, @p1)", id, signatureValid.Value);
            }
        }

        private DateTime T(int day, string time)
        {
            // A day offset from _day plus a parsed time; T(-1, "22:00"), for example, is 22:00 on
            // the day before _day.
            return _day.AddDays(day).Add(TimeSpan.Parse(time));
        }

        private string S(int day, string time)
        {
            // Uses the same format Rows gives a DateTime, so expected strings compare directly
            // with table rows.
            return T(day, time).ToString("yyyy-MM-dd HH:mm");
        }

        private static object[] Query(string text)
        {
            using (var connection = Wizards.Connection())
            using (var command = new SqlCommand(text, connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    // Only the first row is read, and its values are returned by column position.
                    reader.Read();
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    return values;
                }
            }
        }

        private static void Sql(string text, params object[] values)
        {
            using (var connection = Wizards.Connection())
            using (var command = new SqlCommand(text, connection))
            {
                // Parameters are named @p0, @p1 and so on in the order of values, so the SQL text
                // must use those names.
                command.Parameters.AddRange(values.Select((v, i) => new SqlParameter("@p" + i, v)).ToArray());
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        #endregion

        #region Pages

        private static WizardShellViewModel Open(Type wizard, int? option = null)
        {
            // The option is passed on to Wizards.Open for wizards that come in variants.
            return Wizards.Open(WizardGroup.Reports, wizard, option);
        }

        private static void Select<T>(WizardShellViewModel shell, params int[] ids) where T : class, IIdentifiable
        {
            var page = (PageMultiSelectItemViewModel<T>)shell.ActiveItem;
            // Clearing the selection first makes the refused-Next check meaningful. Ids not on the
            // list are simply not selected.
            page.None();
            Assert.False(shell.CanNext);
            foreach (var item in page.DataCollection.Where(item => ids.Contains(item.Id)))
            {
                item.Selected = true;
            }
            shell.Next();
        }

        private static void SelectOne<T>(WizardShellViewModel shell, int id) where T : class, IIdentifiable
        {
            var page = (PageSelectItemViewModel<T>)shell.ActiveItem;
            // Single throws if the id isn't listed exactly once.
            page.SelectedItem = page.DataCollection.Single(item => item.Id == id);
            shell.Next();
        }

        private void Range(WizardShellViewModel shell, int from, int to)
        {
            var page = (PageDateRangeViewModel)shell.ActiveItem;
            // Offsets are relative to _day. Range(0, 1) includes rows on day 1 up to midnight, as
            // the driver totals count up to day 2 00:00.
            page.FromDate = _day.AddDays(from);
            page.ToDate = _day.AddDays(to);
            shell.Next();
        }

        private static void Sort(WizardShellViewModel shell, string option)
        {
            var page = (PageInitialValueRadioArrayViewModel)shell.ActiveItem;
            // Options are matched by their display text, so the resource strings must match the
            // page's options.
            page.SelectedOption = page.Options.Single(o => o.Text == option);
            shell.Next();
        }

        /// <summary>Writes a note and moves on to the print preview.</summary>
        private static PagePrintPreviewViewModel Preview(WizardShellViewModel shell)
        {
            ((PageReportNotesViewModel)shell.ActiveItem).Notes = "checked";
            // Data later checks that the note reached the report's second data source.
            shell.Next();
            return (PagePrintPreviewViewModel)shell.ActiveItem;
        }

        /// <summary>The report's data as the preview holds it; the definition's data set has the data's fields.</summary>
        private static DataTable Data(PagePrintPreviewViewModel preview)
        {
            var report = preview.ReportPreview.LocalReport;
            var data = report.DataSources[0];
            // The note's type isn't known here, so its Note property is read by reflection.
            Assert.Equal("checked", ((IEnumerable<object>)report.DataSources[1].Value).Select(n => n.GetType().GetProperty("Note").GetValue(n)).Single());
            Assert.StartsWith(Res.ofvDateCreated, report.Parameters["CreationDate"].Values.Single());
            var table = (DataTable)data.Value;
            var fields = XDocument.Parse(report.ReportDefinition).Descendants().Where(e => e.Name.LocalName == "DataSet" && (string)e.Attribute("Name") == data.Name)
                .Descendants().Where(e => e.Name.LocalName == "Field").Select(e => (string)e.Attribute("Name"));
            // The table's columns must match, in order, the Field names of the report definition's
            // data set with the same name.
            Assert.Equal(fields, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            return table;
        }

        /// <summary>What Print (default printer) puts on its first page, with room for the given number of lines.</summary>
        private static List<string> Printed(PagePrintPreviewViewModel preview, int lines)
        {
            var document = new ReportPrintDocument(preview.ReportPreview.LocalReport);
            // OnBeginPrint and OnPrintPage are non-public, so both are called by reflection on the
            // document.
            var call = (Action<string, object>)((name, e) => typeof(ReportPrintDocument).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(document, new[] { e }));
            call("OnBeginPrint", new PrintEventArgs());
            var rows = (System.Collections.IEnumerator)typeof(ReportPrintDocument).GetField("_rows", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(document);
            using (var bitmap = new Bitmap(10, 10))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 9))
            {
                // The page's margin bounds are exactly as tall as the given number of lines in a
                // 9-point font.
                var page = new PrintPageEventArgs(graphics, new Rectangle(0, 0, 500, font.Height * lines), new Rectangle(0, 0, 500, 1000), null);
                call("OnPrintPage", page);
                // The report prints three lines (two rows and the note), so more pages are
                // expected only when fewer than three fit.
                Assert.Equal(lines < 3, page.HasMorePages);
            }
            var printed = new List<string>();
            // The private row enumerator is rewound and read again, so the returned lines are its
            // contents up to the given count, not pixels drawn.
            rows.Reset();
            while (printed.Count < lines && rows.MoveNext())
            {
                printed.Add((string)rows.Current);
            }
            return printed;
        }

        private static IEnumerable<string> Rows(DataTable table)
        {
            // Dates are formatted as "yyyy-MM-dd HH:mm", and DBNull becomes an empty string.
            // ToList copies the rows, so later changes to the database can't alter the result.
            return table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v => v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm") : Convert.ToString(v)))).ToList();
        }

        #endregion
    }
}
