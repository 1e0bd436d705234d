/*
 * Runs each export wizard from its menu entry to the file it writes. Open activates the Export
 * group shell and picks the wizard and an optional radio option. Pick, PickMany, Dates and Format
 * then fill the pages in the order each wizard asks for them. Csv and Files end the run through
 * Browse, which answers the browse page, starts the action page and waits for the finish page.
 * Each test instance seeds its own drivers, vehicles and random day in the constructor, and the
 * tests add activities, events, speed data or download files on that day. Dispose deletes them by
 * id or by file-name prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Caliburn.Micro;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.DA.Contracts.Plugins.App.Exports.DTOs;
using Fenmerex.OFV.DA.Plugins.App.Exports.DTOs;
using Fenmerex.OFV.Host.Application;
using Fenmerex.OFV.PL.Contracts.Libraries.App.StandardDialogs;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Exports;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Microsoft.Practices.Unity;
using Xunit;
using IoC = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;

namespace OFV.Tests.BL.Exports
{
    /// <summary>
    ///     The export wizards from the Export menu through the shell to their finish page, with the models the
    ///     client's composition registers, on rows and stored files a test writes to the stand-in's main database (its
    ///     own drivers, vehicles and a day of its own, so that other rows never match). The file and folder dialogs are
    ///     doubles.
    /// </summary>
    public class ExportWizardTests : IDisposable
    {
        /// <summary>
        /// Shared by every instance, so ids and days drawn by instances created in quick succession
        /// do not repeat one time-based seed's sequence.
        /// </summary>
        private static readonly Random Random = new Random();
        /// <summary>
        /// A per-instance output folder; Csv writes export.csv into it and Files reads back
        /// everything in it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ofv-exp-" + Guid.NewGuid().ToString("N"));
        private readonly int _driver = Random.Next(1000000, int.MaxValue), _driver2 = Random.Next(1000000, int.MaxValue);
        private readonly int _vehicle = Random.Next(1000000, int.MaxValue), _inactiveVehicle = Random.Next(1000000, int.MaxValue);
        /// <summary>
        /// 10000 days span roughly 27 years from 1980-01-01; each test's dated rows sit on this day
        /// or the next few.
        /// </summary>
        private readonly DateTime _day = new DateTime(1980, 1, 1).AddDays(Random.Next(0, 10000));
        /// <summary>
        /// Eight hex characters and a dash prefix every stored file name; Dispose deletes by this
        /// prefix with LIKE, and Files strips it off again.
        /// </summary>
        private readonly string _prefix = Guid.NewGuid().ToString("N").Substring(0, 8) + "-";
        /// <summary>
        /// One Browser instance serves as both the file and the folder dialog, so setting its Path
        /// answers whichever one the page opens.
        /// </summary>
        private readonly Browser _browser = new Browser();

        public ExportWizardTests()
        {
            Directory.CreateDirectory(_folder);
            // The wizards run under an Admin principal.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("exporter"), new[] { UserType.Admin.ToString() });
            // The Browser is registered after composition, so these instance registrations replace
            // whatever dialogs composition registered for these interfaces.
            var container = AppComposition.Compose(AppDomain.CurrentDomain.BaseDirectory, new WindowManagerDouble());
            container.RegisterInstance<IFileBrowser>(_browser);
            container.RegisterInstance<IFolderBrowser>(_browser);
            // Card numbers and names match the fixed values that Activity and EventFault write and
            // that the expected CSV lines contain.
            Wizards.Sql("INSERT INTO tblDriver (DriverID, CardNumber, Forenames, Surname) VALUES (@d, 'C1', 'Ann', 'Lee'), (@d2, 'C2', 'Bo', 'Ray')",
                "@d", _driver, "@d2", _driver2);
            // The inactive vehicle exists only so the special-downloads test can check that it is
            // not offered.
            Wizards.Sql("INSERT INTO tblVehicle (VehicleID, VRN, VIN, IsActive) VALUES (@v, 'AB12', 'VIN1', 1), (@i, 'OLD1', 'VIN2', 0)",
                "@v", _vehicle, "@i", _inactiveVehicle);
        }

        /// <summary>Removes the test's rows, so that later runs' random days stay theirs alone.</summary>
        public void Dispose()
        {
            // Recursive, since each test leaves exported files behind.
            Directory.Delete(_folder, true);
            // Runs before the download rows are deleted, because its subquery finds the records
            // through those rows.
            Wizards.Sql("DELETE FROM tblSpecialDownloadRecord WHERE DownloadFileID IN (SELECT DownloadFileID FROM tblDownloadFile WHERE FileName LIKE @p)", "@p", _prefix + "%");
            Wizards.Sql("DELETE FROM tblDownloadFile WHERE FileName LIKE @p", "@p", _prefix + "%");
            Wizards.Sql("DELETE FROM tblViewerActivity WHERE DriverID IN (@d, @d2)", "@d", _driver, "@d2", _driver2);
            Wizards.Sql("DELETE FROM tblEventFault WHERE DriverID = @d", "@d", _driver);
            Wizards.Sql("DELETE FROM tblVehicleSpeedData WHERE VehicleID = @v", "@v", _vehicle);
            Wizards.Sql("DELETE FROM tblDriver WHERE DriverID IN (@d, @d2)", "@d", _driver, "@d2", _driver2);
            Wizards.Sql("DELETE FROM tblVehicle WHERE VehicleID IN (@v, @i)", "@v", _vehicle, "@i", _inactiveVehicle);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ActivitiesToCsv_WriteTheItemsOwnActivitiesStartingInTheRange(bool driver)
        {
            // Activity(n, type, start minute, length, slot): 00:08 for 90 minutes ends at 01:38,
            // the first expected line.
            Activity(1, 3, 8, 90, 0);
            // Source 1 marks a vehicle-unit row, and slot 1 prints as Crew.
            Activity(2, 0, 30, 15, 1, 1);   // the vehicle unit's
            // 2820 minutes is 23:00 on the second day, still inside the two-day range.
            Activity(3, 2, 60 * 47, 30, 0); // the second day's last minutes
            // 2880 minutes is midnight after the second day, past the To date.
            Activity(4, 3, 60 * 48, 30, 0); // after the range
            // Starts an hour before the From day, so it is dropped even though it ends inside the
            // range.
            Activity(5, 0, -60, 120, 0);    // begun before the range

            var shell = Open(typeof(ExportActivitiesToCsvFileExportWizardDefinition), driver ? Fleetviewer.ofvDriver : Fleetviewer.ofvVehicle);
            PickDriverOrVehicle(shell, driver);
            Dates(shell, _day, _day.AddDays(1));
            var lines = Csv(shell);

            string day = _day.ToString("yyyy-MM-dd "), day2 = _day.AddDays(1).ToString("yyyy-MM-dd ");
            var first = "C1,Ann,Lee,AB12,VIN1,Driver,Drive," + day + "00:08:00," + day + "01:38:00,90";
            var unit = "C1,Ann,Lee,AB12,VIN1,Crew,Break/Rest," + day + "00:30:00," + day + "00:45:00,15";
            var last = "C1,Ann,Lee,AB12,VIN1,Driver,Work," + day2 + "23:00:00," + day2 + "23:30:00,30";
            // The driver export keeps the card rows (source 0) that start in range; the vehicle
            // export keeps only the unit row. The expected lines pair type 3 with Drive, 2 with
            // Work and 0 with Break/Rest.
            Assert.Equal(driver ? new[] { first, last } : new[] { unit }, lines);
        }

        [Fact]
        public void DriverActivityTotals_SumEachDriversMinutesPerDayAndType_SplittingAtMidnight()
        {
            Activity(1, 0, 0, 30, 0);
            // 23:00 to 01:00 gives 60 minutes on each day.
            Activity(2, 3, 23 * 60, 120, 0);          // 60 on each day
            Activity(3, 3, 47 * 60 + 30, 60, 0);      // 30 in the range, 30 the day after
            Activity(4, 2, 24 * 60, 45, 0, 0, _driver2);
            Activity(5, 3, 48 * 60, 45, 0, 0, _driver2); // after the range
            // 22:00 the day before to 06:00 gives 360 minutes on the first day.
            Activity(6, 0, -120, 480, 0, 0, _driver2);   // 360 of rest in the range

            var shell = Open(typeof(ExportDriverActivityTotalsToCsvExportWizardDefinition));
            PickMany<IDriverDTO>(shell, _driver, _driver2);
            Dates(shell, _day, _day.AddDays(1));

            string day1 = _day.ToString("yyyy-MM-dd"), day2 = _day.AddDays(1).ToString("yyyy-MM-dd");
            // First driver: rest 30 on day 1, drive 60 on day 1, and drive 60 + 30 = 90 on day 2.
            // Second driver: rest 360 on day 1 and work 45 on day 2. The lines are sorted because
            // the export's row order is not asserted.
            Assert.Equal(
                new[] { "C1,Ann,Lee," + day1 + ",30,0,0,60,0,0", "C1,Ann,Lee," + day2 + ",0,0,0,90,0,0", "C2,Bo,Ray," + day1 + ",360,0,0,0,0,0",
                        "C2,Bo,Ray," + day2 + ",0,0,45,0,0,0" },
                Csv(shell).OrderBy(line => line));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EventsAndFaultsToCsv_WriteTheItemsOwnRecordsWithTheirTypesText(bool driver)
        {
            // EventFault(n, fault, key, start minute, source, max speed, average speed); each
            // record lasts 5 minutes.
            EventFault(1, false, "ofvCardInsertionWhileDriving", 60, 0, 95, 88);
            EventFault(2, true, "ofvDisplayFault", 120, 1, null, null);
            // Minute 1440 is the next day, outside a one-day range.
            EventFault(3, false, "ofvCardInsertionWhileDriving", 60 * 24, 0, null, null); // after the range

            var shell = Open(typeof(ExportEventsAndFaultsToCsvExportWizardDefinition), driver ? Fleetviewer.ofvDriver : Fleetviewer.ofvVehicle);
            PickDriverOrVehicle(shell, driver);
            // From and To are the same day, and records at 01:00 and 02:00 still count, so the To
            // date covers that whole day.
            Dates(shell, _day, _day);

            var day = _day.ToString("yyyy-MM-dd ");
            // The driver export gets the card event and the vehicle export gets the unit fault.
            // The resource key is written as its translated text, and null speeds become empty
            // trailing fields.
            Assert.Equal(
                driver
                    ? new[] { "Event," + Fleetviewer.ofvCardInsertionWhileDriving + "," + day + "01:00:00," + day + "01:05:00,C1,AB12,95,88" }
                    : new[] { "Fault," + Fleetviewer.ofvDisplayFault + "," + day + "02:00:00," + day + "02:05:00,C1,AB12,," },
                Csv(shell));
        }

        [Fact]
        public void SpeedRecordsToCsv_WriteTheVehiclesMinutesInTheRange()
        {
            // Sixty values from 50 to 109, stored as one comma-joined string per row.
            var speeds = string.Join(",", Enumerable.Range(0, 60).Select(s => (50 + s).ToString()));
            // 600 and 601 are 10:00 and 10:01 on the test day; 1440 falls on the next day.
            foreach (var minute in new[] { 600, 601, 60 * 24 })
            {
                Wizards.Sql("INSERT INTO tblVehicleSpeedData (VehicleID, SpeedDateTime, SpeedData) VALUES (@v, @t, @s)", "@v", _vehicle, "@t", _day.AddMinutes(minute), "@s", speeds);
            }

            var shell = Open(typeof(ExportSpeedRecordsToCsvFileExportWizardDefinition));
            Pick<IVehicleDTO>(shell, _vehicle);
            Dates(shell, _day, _day);

            var day = _day.ToString("yyyy-MM-dd ");
            // Each row prints its time followed by the stored string unchanged.
            Assert.Equal(new[] { day + "10:00:00," + speeds, day + "10:01:00," + speeds }, Csv(shell));
        }

        [Theory]
        [InlineData("ofvVehicleSpeedData", "Time,Speed (km/h)", 0)]
        [InlineData("ofvEngineSpeedData", "Time,Engine speed (rpm)", 1)]
        [InlineData("D1D2Status", "Time,D1,D2", 2)]
        [InlineData("ofvMultipleSpecialDownloadFile", null, null)]
        public void SpecialDownloadsToCsv_WriteTheChosenDownloadsRecordsOfTheType(string option, string header, int? type)
        {
            // Download(name, file type, days after the test day, owner); type 2 files are the
            // special downloads, and only "special" gets records.
            var chosen = Download("special", 2, 0, _vehicle);
            Download("other", 2, 1, _vehicle);
            Download("vu", 1, 0, _vehicle);
            // One value per record type 0, 1 and 2; "1,0" splits into the D1 and D2 columns.
            var values = new[] { "80", "1500", "1,0" };
            for (var t = 0; t < 3; t++)
            {
                // The later record is inserted first, so the expected 00:00:00-then-00:00:01 order
                // shows the export sorts by time.
                Wizards.Sql("INSERT INTO tblSpecialDownloadRecord (DownloadFileID, RecordType, RecordTime, RecordValue) VALUES (@f, @t, @a, @x), (@f, @t, @b, @x)",
                    "@f", chosen, "@t", t, "@a", _day.AddSeconds(1), "@b", _day, "@x", values[t]);
            }

            var shell = Open(typeof(ExportSpecialDownloadsToCsvExportWizardDefinition), option.Translate());
            var vehicles = (PageSelectItemViewModel<IVehicleDTO>)shell.ActiveItem;
            Assert.DoesNotContain(vehicles.DataCollection, item => item.Id == _inactiveVehicle);
            Pick<IVehicleDTO>(shell, _vehicle);
            // Only the vehicle's type 2 files are listed, latest first: "other" is a day newer
            // than "special".
            Assert.Equal(new[] { Name("other"), Name("special") }, Downloads(shell));
            Pick<IDownloadDTO>(shell, chosen);

            var day = _day.ToString("yyyy-MM-dd ");
            // Each single-type option writes one CSV with its header; the remaining option writes
            // one file per type into a folder.
            if (type != null)
            {
                var value = values[type.Value];
                // The header is kept here so it can be compared per type.
                Assert.Equal(new[] { header, day + "00:00:00," + value, day + "00:00:01," + value }, Csv(shell, false));
                return;
            }

            // Exports into the folder rather than to a file.
            Browse(shell, _folder);
            Assert.Equal(
                new[] { "D1D2Status", "EngineSpeed", "VehicleSpeed" }.Select(t => Name("special") + "_" + t + ".csv"),
                Directory.GetFiles(_folder).Select(Path.GetFileName).OrderBy(f => f));
            // Index 1 is the first data row after the header.
            Assert.Equal(day + "00:00:00,1,0", File.ReadAllLines(Path.Combine(_folder, Name("special") + "_D1D2Status.csv"))[1]);
        }

        [Fact]
        public void AllDataByDownloadDate_WritesTheCardAndUnitFilesDownloadedInTheRange_InTheChosenFormat()
        {
            // "later" falls after the two-day range and "special" is a type 2 file, so neither is
            // exported.
            Download("card", 0, 0, _driver);
            Download("unit", 1, 1, _vehicle);
            Download("later", 0, 2, _driver);
            Download("special", 2, 0, _vehicle);

            var shell = Open(typeof(ExportAllDataByDownloadDateExportWizardDefinition));
            Dates(shell, _day, _day.AddDays(1));
            Format(shell, Fleetviewer.ofvSpain);

            // The Spain format gives the .TGD extension.
            Assert.Equal(new[] { "card", "unit" }, Files(shell, ".TGD"));
        }

        [Fact]
        public void CardDataByDriver_ListsTheDriversCardDownloadsAndWritesTheChosenOne()
        {
            var chosen = Download("old", 0, 0, _driver);
            Download("new", 0, 1, _driver);
            Download("other", 0, 0, _driver2);

            var shell = Open(typeof(ExportCardDataByDriverExportWizardDefinition));
            Pick<IDriverDTO>(shell, _driver);
            // Only this driver's card files are listed, and "new" is dated a day after "old".
            Assert.Equal(new[] { Name("new"), Name("old") }, Downloads(shell));
            Pick<IDownloadDTO>(shell, chosen);
            // The France format writes card files as .C1B.
            Format(shell, Fleetviewer.ofvFrance);

            Assert.Equal(new[] { "old" }, Files(shell, ".C1B"));
        }

        [Fact]
        public void VuDataByVehicle_ListsTheVehiclesUnitDownloadsAndWritesTheChosenOne()
        {
            var chosen = Download("unit", 1, 0, _vehicle);
            Download("card", 0, 0, _driver);

            var shell = Open(typeof(ExportVuDataByVehicleExportWizardDefinition));
            Pick<IVehicleDTO>(shell, _vehicle);
            Assert.Equal(new[] { Name("unit") }, Downloads(shell));
            Pick<IDownloadDTO>(shell, chosen);
            // Rest of Europe is also the preselected format, and it gives .DDD.
            Format(shell, Fleetviewer.ofvRestOfEurope);

            Assert.Equal(new[] { "unit" }, Files(shell, ".DDD"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void C33_MultipleCardsOrVusByDownloadDate_WriteTheChosenItemsFilesDownloadedInTheRange(bool vus)
        {
            // "late" is three days on, outside the range; the unit file belongs to the vehicle, so
            // only the VU variant writes it.
            Download("card1", 0, 0, _driver);
            Download("card2", 0, 1, _driver2);
            Download("late", 0, 3, _driver);
            Download("unit", 1, 1, _vehicle);

            var shell = Open(vus ? typeof(ExportMultipleVusByDownloadDateExportWizardDefinition) : typeof(ExportMultipleCardsByDownloadDateExportWizardDefinition));
            Dates(shell, _day, _day.AddDays(1));
            if (vus)
            {
                PickMany<IVehicleDTO>(shell, _vehicle);
            }
            else
            {
                PickMany<IDriverDTO>(shell, _driver, _driver2);
            }
            Format(shell, Fleetviewer.ofvFrance);

            // France writes cards as .C1B and vehicle units as .V1B.
            Assert.Equal(vus ? new[] { "unit" } : new[] { "card1", "card2" }, Files(shell, vus ? ".V1B" : ".C1B"));
        }

        #region Helpers

        private static WizardShellViewModel Open(Type wizard, string option = null)
        {
            // Activating the shell brings the wizard menu in front; every helper below casts
            // ActiveItem, so an unexpected page fails the cast at once.
            var shell = IoC.Get<WizardShellViewModel>("wizardGroup", WizardGroup.Export);
            ((IActivate)shell).Activate();
            var menu = (PageWizardsMenuViewModel)shell.ActiveItem;
            // Single throws unless the wizard type is listed exactly once.
            menu.SelectedWizard = menu.Wizards.Single(w => w.Type == wizard);
            shell.Next();
            if (option != null)
            {
                var options = (PageRadioArrayViewModel)shell.ActiveItem;
                // Options are matched by their displayed text, so callers pass translated strings
                // such as Fleetviewer.ofvDriver.
                options.SelectedOption = options.Options.Single(o => o.Text == option);
                shell.Next();
            }
            return shell;
        }

        private static void Pick<T>(WizardShellViewModel shell, int id) where T : class, IIdentifiable
        {
            var page = (PageSelectItemViewModel<T>)shell.ActiveItem;
            // The item is matched by id, and Single fails if the seeded row is missing or listed
            // twice.
            page.SelectedItem = page.DataCollection.Single(item => item.Id == id);
            shell.Next();
        }

        private void PickDriverOrVehicle(WizardShellViewModel shell, bool driver)
        {
            if (driver)
            {
                Pick<IDriverDTO>(shell, _driver);
            }
            else
            {
                Pick<IVehicleDTO>(shell, _vehicle);
            }
        }

        private static void PickMany<T>(WizardShellViewModel shell, params int[] ids) where T : class, IIdentifiable
        {
            var page = (PageMultiSelectItemViewModel<T>)shell.ActiveItem;
            // Nothing is selected yet, so Next must be disabled.
            Assert.False(shell.CanNext);
            // Ids that are not in the list are skipped without error.
            foreach (var item in page.DataCollection.Where(item => ids.Contains(item.Id)))
            {
                item.Selected = true;
            }
            shell.Next();
        }

        private static void Dates(WizardShellViewModel shell, DateTime from, DateTime to)
        {
            var page = (PageDateRangeViewModel)shell.ActiveItem;
            page.FromDate = from;
            page.ToDate = to;
            shell.Next();
        }

        private static void Format(WizardShellViewModel shell, string format)
        {
            var page = (PageInitialValueRadioArrayViewModel)shell.ActiveItem;
            // The format page opens on Rest of Europe, and the choice goes through the page's
            // OptionSelected handler.
            Assert.Equal(Fleetviewer.ofvRestOfEurope, page.SelectedOption.Text);
            page.OptionSelected(page.Options.Single(o => o.Text == format));
            shell.Next();
        }

        /// <summary>The download page's list, latest first.</summary>
        private static IEnumerable<string> Downloads(WizardShellViewModel shell)
        {
            // Reads the concrete DTO's stored file name and drops the .esm extension, giving names
            // like Name("unit").
            return ((PageSelectItemViewModel<IDownloadDTO>)shell.ActiveItem).DataCollection.Select(item => Path.GetFileNameWithoutExtension(((DownloadDTO)item.Item).FileName));
        }

        /// <summary>
        ///     The browse page refuses to go on until a path is chosen (a cancelled dialog leaves it so); then the action
        ///     page runs the export (on a task, once its view has loaded) and the wizard ends on its finish page.
        /// </summary>
        private void Browse(WizardShellViewModel shell, string path)
        {
            var page = shell.ActiveItem;
            // A null Path makes the dialog report Cancel, so the page must keep Next disabled.
            _browser.Path = null;
            // ActiveItem is weakly typed, so the public Browse method is found by name on
            // whichever browse page is showing.
            page.GetType().GetMethod("Browse").Invoke(page, null);
            Assert.False(shell.CanNext);
            _browser.Path = path;
            page.GetType().GetMethod("Browse").Invoke(page, null);
            Assert.True(shell.CanNext);
            shell.Next();
            var action = (PageAutoAdvanceViewModel)shell.ActiveItem;
            // No view is ever attached in these tests, so the non-public hook is called by
            // reflection with a null view.
            action.GetType().GetMethod("OnViewLoaded", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(action, new object[] { null });
            // Polls up to 400 × 50 ms, about 20 seconds, for the shell to leave the action page; a
            // timeout then fails the type check below.
            for (var i = 0; i < 400 && shell.ActiveItem == action; i++)
            {
                Thread.Sleep(50);
            }
            Assert.IsType<PageFinishedOKViewModel>(shell.ActiveItem);
        }

        /// <summary>Exports to a CSV file: its lines without (or with) the header.</summary>
        private string[] Csv(WizardShellViewModel shell, bool skipHeader = true)
        {
            // A fixed name inside the per-test folder.
            var file = Path.Combine(_folder, "export.csv");
            Browse(shell, file);
            return File.ReadAllLines(file).Skip(skipHeader ? 1 : 0).ToArray();
        }

        /// <summary>Exports to the folder: the names of the files written, checking their extension and bytes.</summary>
        private IEnumerable<string> Files(WizardShellViewModel shell, string extension)
        {
            Browse(shell, _folder);
            // Sorted by path, so the returned names come out in a stable order.
            var files = Directory.GetFiles(_folder).OrderBy(f => f).ToList();
            Assert.All(files, f => Assert.Equal(extension, Path.GetExtension(f)));
            // Bytes are derived from the stored name, and the written file keeps that name with a
            // new extension, so each file is checked against its own row.
            Assert.All(files, f => Assert.Equal(Bytes(Path.GetFileNameWithoutExtension(f)), File.ReadAllBytes(f)));
            // Strips the test's prefix, giving back the short names the tests pass to Download.
            return files.Select(f => Path.GetFileNameWithoutExtension(f).Substring(_prefix.Length));
        }

        /// <summary>A stored file's name: the test's own.</summary>
        private string Name(string name)
        {
            return _prefix + name;
        }

        private static byte[] Bytes(string name)
        {
            // The content depends on the name, so each stored file's bytes identify it.
            return System.Text.Encoding.UTF8.GetBytes("tachograph data of " + name);
        }

        /// <summary>Stores a download file named after this test, downloaded days after the test's day; its id.</summary>
        private int Download(string name, int fileType, int days, int owner)
        {
            // Files are stored as .esm and dated at 09:00 on the given day. Card files (type 0)
            // take the owner as DriverID with VehicleID 0, and every other type takes it as
            // VehicleID.
            Wizards.Sql("INSERT INTO tblDownloadFile (FileName, DownloadDate, FileType, DriverID, VehicleID, FileData) VALUES (@n, @t, @f, @d, @v, @b)",
                "@n", Name(name) + ".esm", "@t", _day.AddDays(days).AddHours(9), "@f", fileType, "@d", fileType == 0 ? owner : 0,
                "@v", fileType == 0 ? 0 : owner, "@b", Bytes(Name(name)));
            // The name is unique to this test through its prefix, so the lookup finds exactly the
            // row just inserted.
            return Wizards.Sql("SELECT DownloadFileID FROM tblDownloadFile WHERE FileName = @n", "@n", Name(name) + ".esm");
        }

        /// <summary>An activity (from a card, or a vehicle unit: source 1) of the first driver (or another) in the test's vehicle,
        ///     minutes after the test's day starts.</summary>
        private void Activity(int n, int type, int start, int minutes, int slot, int source = 0, int driver = 0)
        {
            // 0 selects the first driver.
            driver = driver == 0 ? _driver : driver;
            // The id is driver * 10 + n computed as a long, because driver can approach
            // int.MaxValue and ten times that overflows int; a single-digit n keeps each driver's
            // ids apart.
            Wizards.Sql("INSERT INTO tblViewerActivity (ActivityID, ActivityTypeID, StartTime, EndTime, Slot, DataSource, DriverID, DriverCardNumber, " +
                "DriverForenames, DriverSurname, VehicleID, VRN, VIN) VALUES (@id, @type, @s, @e, @slot, @source, @d, @c, @f, @n, @v, 'AB12', 'VIN1')",
                "@id", driver * 10L + n, "@type", type, "@s", _day.AddMinutes(start), "@e", _day.AddMinutes(start + minutes), "@slot", slot, "@source", source,
                "@d", driver, "@c", driver == _driver ? "C1" : "C2", "@f", driver == _driver ? "Ann" : "Bo", "@n", driver == _driver ? "Lee" : "Ray", "@v", _vehicle);
        }

        private void EventFault(int n, bool fault, string key, int start, int source, int? maxSpeed, int? averageSpeed)
        {
            // Uses the same id scheme as Activity; null speeds are sent as DBNull.Value so the
            // columns stay empty.
            Wizards.Sql("INSERT INTO tblEventFault (EventFaultID, IsFault, EventFaultResKey, StartTime, EndTime, DataSource, DriverID, DriverCardNumber, VehicleID, VRN, " +
                "MaxSpeed, AverageSpeed) VALUES (@id, @fault, @key, @s, @e, @source, @d, 'C1', @v, 'AB12', @max, @avg)",
                "@id", _driver * 10L + n, "@fault", fault, "@key", key, "@s", _day.AddMinutes(start), "@e", _day.AddMinutes(start + 5), "@source", source,
                "@d", _driver, "@v", _vehicle, "@max", (object)maxSpeed ?? DBNull.Value, "@avg", (object)averageSpeed ?? DBNull.Value);
        }

        /// <summary>The file and folder dialogs: answer the path set, or Cancel when none.</summary>
        private sealed class Browser : IFileBrowser, IFolderBrowser
        {
            /// <summary>
            /// Null means the next dialog is cancelled; any other value is returned as both the
            /// file and the folder path.
            /// </summary>
            public string Path;

            public string Description { get; set; }

            public DialogResult Result
            {
                get { return Path == null ? DialogResult.Cancel : DialogResult.OK; }
            }

            public string FilePath
            {
                get { return Path; }
            }

            public string FolderPath
            {
                get { return Path; }
            }

            /// <summary>
            /// Raised synchronously from Execute, so the page receives the outcome before its
            /// Browse call returns.
            /// </summary>
            public event EventHandler<ResultCompletionEventArgs> Completed;

            /// <summary>
            /// The setters ignore their arguments and return this, so chained calls on the dialog
            /// still work.
            /// </summary>
            public IFileBrowser SetDefaultExtension(string extension)
            {
                return this;
            }

            public IFileBrowser SetFilter(string filter)
            {
                return this;
            }

            public IFileBrowser SetTitle(string title)
            {
                return this;
            }

            public void Execute(ActionExecutionContext context)
            {
                // WasCancelled mirrors Result: true exactly when no path is set.
                Completed(this, new ResultCompletionEventArgs { WasCancelled = Path == null });
            }
        }

        #endregion
    }
}
