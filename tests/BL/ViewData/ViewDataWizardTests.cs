/*
 * Seeds an active and an inactive driver, a vehicle with its details, and two speed rows and two
 * activity rows on consecutive days, all keyed by a random id, then deletes them after each test.
 * Each test goes through Launch, which picks the entity, checks the days the date page marks,
 * picks the first day and reaches the launcher page. The test then feeds the launcher's model to
 * the viewer's own data loaders and checks which seeded rows they return.
 */
using System;
using System.Linq;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.Modules.DataViewer.Contracts.BL.PageModels;
using Fenmerex.OFV.Modules.DataViewer.Contracts.DA;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;
using Fenmerex.OFV.Modules.DataViewer.Model;
using Fenmerex.OFV.PL.Libraries.App.ViewModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.ViewData;
using Fenmerex.OFV.DA.Contracts.Plugins.App.DriverVehicle.DTOs;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using OFV.Tests.BL.Help;
using Xunit;
using IoC = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC;

namespace OFV.Tests.BL.ViewData
{
    /// <summary>
    ///     The view-data wizards through the shell up to the viewer's launch, then the data the DataViewer loads
    ///     from their model (the DataViewer module's WPF-free code) for the chosen driver or vehicle and date, on rows a test writes.
    /// </summary>
    public class ViewDataWizardTests : IDisposable
    {
        /// <summary>
        /// Day 0 of the seeded rows; tests give other days as offsets from it, so day 1 is the day
        /// after.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 2, 2);
        /// <summary>
        /// The upper bound keeps the activity ids _id * 100 + 2 within int range: 10,737,418 × 100
        /// + 2 is about 1.07 billion.
        /// </summary>
        private readonly int _id = new Random().Next(1000000, int.MaxValue / 200);

        public ViewDataWizardTests()
        {
            Wizards.Compose();
            // Day 0 gets a speed row at 07:00 and an activity from 08:00 to 09:00 with DataSource
            // 0, and day 1 gets the same with DataSource 1; driver _id + 1 is inactive.
            Wizards.Sql("INSERT INTO tblDriver (DriverID, CardNumber, Surname, IsActive) VALUES (@id, 'VD1', 'Viewer', 1), (@id2, 'VD2', 'Gone', 0);" +
                "INSERT INTO tblVehicle (VehicleID, VRN, VIN, IsActive) VALUES (@id, 'VD 01', 'VIN01', 1);" +
                "INSERT INTO tblVehicleAdditionalDetails (VehicleID, NationResKey) VALUES (@id, 'ofvGermany');" +
                "INSERT INTO tblVehicleSpeedData (VehicleID, SpeedDateTime, SpeedData) VALUES (@id, @m1, @s), (@id, @m2, @s);" +
                "INSERT INTO tblViewerActivity (ActivityID, ActivityTypeID, StartTime, EndTime, DataSource, DriverID, VehicleID, VRN) VALUES " +
                "(@a1, 3, @t1, @t1e, 0, @id, @id, 'VD 01'), (@a2, 3, @t2, @t2e, 1, @id, @id, 'VD 01')",
                "@id", _id, "@id2", _id + 1, "@a1", _id * 100L + 1, "@a2", _id * 100L + 2, "@s", string.Join(",", Enumerable.Repeat("50", 60)),
                "@m1", Day.AddHours(7), "@m2", Day.AddDays(1).AddHours(7), "@t1", Day.AddHours(8), "@t1e", Day.AddHours(9),
                "@t2", Day.AddDays(1).AddHours(8), "@t2e", Day.AddDays(1).AddHours(9));
        }

        public void Dispose()
        {
            // Activities are deleted by DriverID, which both seeded activities carry.
            Wizards.Sql("DELETE FROM tblDriver WHERE DriverID IN (@id, @id2); DELETE FROM tblVehicle WHERE VehicleID = @id;" +
                "DELETE FROM tblVehicleAdditionalDetails WHERE VehicleID = @id; DELETE FROM tblVehicleSpeedData WHERE VehicleID = @id;" +
                "DELETE FROM tblViewerActivity WHERE DriverID = @id", "@id", _id, "@id2", _id + 1);
        }

        /// <summary>
        /// Card (0) expects only day 0, whose activity has DataSource 0, and VU (1) only day 1,
        /// with DataSource 1; types 2 and 3 pass true as the loader's last argument and expect both
        /// days.
        /// </summary>
        [Theory]
        [InlineData(typeof(DownloadedCardActivityDataViewerWizardDefinition), 0, new[] { 0 })]
        [InlineData(typeof(DownloadedVuActivityDataViewerWizardDefinition), 1, new[] { 1 })]
        [InlineData(typeof(DriverVehicleActivityDataViewerWizardDefinition), 2, new[] { 0, 1 })]
        [InlineData(typeof(VehicleDriverCrewActivityDataViewerWizardDefinition), 3, new[] { 0, 1 })]
        public void C58_ActivityViewers_OpenOnTheChosenEntityAndDate_AndLoadItsOwnOrAllData(Type wizard, int viewerType, int[] days)
        {
            // Even viewer types open on a driver and odd ones on a vehicle.
            var model = viewerType % 2 == 0 ? Launch<IDriverDTO>(wizard, days) : Launch<IVehicleDTO>(wizard, days);

            var entity = viewerType % 2 == 0 ? ViewerActivity.EntityDataType.DriverData : ViewerActivity.EntityDataType.VehicleData;
            // Loads seven days from FromDate, which is Day, so list index 0 is day 0 and index d
            // is day d.
            var week = new DayActivitiesCollection(entity, model.EntityId, 0, model.FromDate, 7, viewerType >= 2);
            Assert.Equal(days, Enumerable.Range(0, 7).Where(d => week.DayActivitiesSevenDayList[d].Activities.Any()));
        }

        [Fact]
        public void SpeedViewer_OpensOnTheChosenVehicleWithItsDetails_AndLoadsThatDaysSpeeds()
        {
            var model = (ISpeedViewerPageModel)Launch<IVehicleDTO>(typeof(VehicleSpeedDataViewerWizardDefinition), new[] { 0, 1 });

            Assert.Equal(4, model.ViewerType);
            Assert.Equal(new[] { "VD 01", "VIN01", "ofvGermany" }, new[] { model.Registration, model.Vin, model.VehicleNationResKey });
            // From Day to Day + 1 there is only day 0's 07:00 row; day 1's row at Day + 1 07:00
            // falls after the end, so Single expects one record.
            var records = IoC.Get<ISpeedViewerDataProvider>().GetSpeedRecords(model.EntityId, model.FromDate, model.FromDate.AddDays(1));
            Assert.Equal(Day.AddHours(7), Assert.Single(records).SpeedDateTime);
        }

        /// <summary>Chooses the test's driver or vehicle (inactive ones are not listed), checks the days marked with data, chooses the first.</summary>
        private IDataViewerPageModel Launch<T>(Type wizard, int[] daysWithData) where T : class, IIdentifiable
        {
            var shell = Wizards.Open(WizardGroup.ViewData, wizard);
            var list = (PageSelectItemViewModel<T>)shell.ActiveItem;
            // The inactive driver must not be listed.
            Assert.DoesNotContain(list.DataCollection, item => item.Id == _id + 1);
            list.SelectedItem = list.DataCollection.Single(item => item.Id == _id);
            shell.Next();
            var date = (PageDateSelectViewModel)shell.ActiveItem;
            // The date page must mark Day plus each given offset, in that order.
            Assert.Equal(daysWithData.Select(d => Day.AddDays(d)), date.Model.TargetDates);
            date.FromDate = Day;
            shell.Next();

            var model = (IDataViewerPageModel)Wizards.ModelOf(Assert.IsType<PageDataViewerLauncherViewModel>(shell.ActiveItem));
            // _id widens to long so it shares one array with the ticks.
            Assert.Equal(new[] { _id, Day.Ticks }, new[] { model.EntityId, model.FromDate.Ticks });
            return model;
        }
    }
}
