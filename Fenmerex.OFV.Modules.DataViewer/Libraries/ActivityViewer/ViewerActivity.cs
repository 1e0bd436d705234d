using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer.DataModels;

namespace Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer
{
    /// <summary>
    /// Loads a driver's or vehicle's activities for the activity viewer from the main database,
    /// and works out their overlaps and 4.5-hour driving infringements.
    /// </summary>
    public class ViewerActivity
    {
        #region Enums

        /// <summary>
        /// Whose activities are viewed.
        /// </summary>
        public enum EntityDataType
        {
            DriverData = 0,
            Driver = DriverData,
            VehicleData = 1,
            Vehicle = VehicleData
        }

        #endregion

        #region Fields

        /// <summary>
        /// Driving allowed before a qualifying break, in minutes.
        /// </summary>
        private const double MaxDriveMinutes = 270;

        private string _server, _database, _sqlUser, _sqlPassword;

        #endregion

        #region Constructors

        public ViewerActivity()
        {
        }

        public ViewerActivity(string server, string database, string sqlUser, string sqlPassword)
        {
            _server = server;
            _database = database;
            _sqlUser = sqlUser;
            _sqlPassword = sqlPassword;
        }

        #endregion

        #region Properties

        public IList<CardActivity> Activities { get; private set; } = new List<CardActivity>();

        public IList<Overlap> Overlaps { get; private set; } = new List<Overlap>();

        public IList<FourAndAHalfHourInfringement> FourAndAHalfHourInfingements { get; private set; } = new List<FourAndAHalfHourInfringement>();

        /// <summary>
        /// "Country, Place" of each work period start in the range, in time order.
        /// </summary>
        public List<string> StartLocations { get; private set; } = new List<string>();

        /// <summary>
        /// "Country, Place" of each work period end in the range, in time order.
        /// </summary>
        public List<string> EndLocations { get; private set; } = new List<string>();

        /// <summary>
        /// Day's first start location (item 0; empty when none).
        /// </summary>
        public IList<string> StartLocationResources { get; private set; } = new List<string>();

        /// <summary>
        /// Day's last end location (item 0; empty when none).
        /// </summary>
        public IList<string> EndLocationResources { get; private set; } = new List<string>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the activities of one card slot (0 driver, 1 crew) starting between two times; allData adds
        /// the other download kind (vehicle unit data for a driver, card data for a vehicle); fromBefore adds
        /// the activities begun before startDate that run into it.
        /// </summary>
        public void GetData(EntityDataType entityType, long entityId, int slot, DateTime startDate, DateTime endDate,
                            string server, string database, string sqlUser, string sqlPassword, bool allData, bool fromBefore = false)
        {
            _server = server;
            _database = database;
            _sqlUser = sqlUser;
            _sqlPassword = sqlPassword;

            var activities = new List<CardActivity>();
            Query("Users.usp_ViewerActivities_Select",
                  cmd =>
                  {
                      cmd.Parameters.AddWithValue("@entityType", (int)entityType);
                      cmd.Parameters.AddWithValue("@entityID", entityId);
                      cmd.Parameters.AddWithValue("@slot", slot);
                      cmd.Parameters.AddWithValue("@startDate", startDate);
                      cmd.Parameters.AddWithValue("@endDate", endDate);
                      cmd.Parameters.AddWithValue("@allData", allData);
                      cmd.Parameters.AddWithValue("@fromBefore", fromBefore);
                  },
                  r => activities.Add(ActivityRecord.ToCardActivity(r)));

            SetActivities(activities);
            ReadLocations(entityType, entityId, startDate, endDate, StartLocations, EndLocations);
        }

        /// <summary>
        /// Loads the first start and last end location of a driver's or vehicle's day.
        /// </summary>
        public void GetDailyLocationData(EntityDataType entityType, long entityId, DateTime startDate, DateTime endDate)
        {
            var starts = new List<string>();
            var ends = new List<string>();
            ReadLocations(entityType, entityId, startDate, endDate, starts, ends);

            StartLocationResources = new List<string> { starts.FirstOrDefault() ?? string.Empty };
            EndLocationResources = new List<string> { ends.LastOrDefault() ?? string.Empty };
        }

        /// <summary>
        /// Sorts the loaded activities into those shown, their overlaps, and the 4.5-hour infringements.
        /// An activity starting before the shown ones end is an overlap: consecutive such activities
        /// make one overlap period.
        /// </summary>
        public void SetActivities(IEnumerable<CardActivity> loaded)
        {
            Activities = new List<CardActivity>();
            Overlaps = new List<Overlap>();

            DateTime shownEnd = DateTime.MinValue;
            Overlap current = null;
            foreach (var activity in loaded.OrderBy(a => a.StartTime).ThenBy(a => a.UniqueID))
            {
                if (Activities.Count > 0 && activity.StartTime < shownEnd)
                {
                    if (current == null)
                    {
                        current = new Overlap { StartTime = activity.StartTime, UniqueID = activity.UniqueID };
                        Overlaps.Add(current);
                    }
                    current.ColActivity.Add(activity);
                    current.EndTime = activity.EndTime > current.EndTime ? activity.EndTime : current.EndTime;
                    continue;
                }

                current = null;
                Activities.Add(activity);
                shownEnd = activity.EndTime;
            }

            FourAndAHalfHourInfingements = GetFourAndAHalfHourInfringements(Activities);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// After 4.5 hours of driving a break of 45 minutes is due, or one of 15 followed by one of 30
        /// minutes. Driving beyond that before the break is an infringement, one per drive activity.
        /// Driving is counted per driver; time with no recorded activity counts as a break.
        /// </summary>
        private static IList<FourAndAHalfHourInfringement> GetFourAndAHalfHourInfringements(IList<CardActivity> activities)
        {
            var infringements = new List<FourAndAHalfHourInfringement>();
            var periods = new Dictionary<long, DrivingPeriod>();

            for (int i = 0; i < activities.Count; i++)
            {
                var activity = activities[i];
                double minutes = (activity.EndTime - activity.StartTime).TotalMinutes;
                DrivingPeriod period;
                if (!periods.TryGetValue(activity.DriverID, out period))
                {
                    periods[activity.DriverID] = period = new DrivingPeriod { LastEnd = activity.StartTime };
                }
                period.Rest((activity.StartTime - period.LastEnd).TotalMinutes);
                period.LastEnd = activity.EndTime;

                if (activity.ActivityTypeID == CardActivity.ActivityType.BreakRest)
                {
                    period.Rest(minutes);
                }
                else if (activity.ActivityTypeID == CardActivity.ActivityType.Drive)
                {
                    if (period.Driven + minutes > MaxDriveMinutes)
                    {
                        DateTime start = period.Driven >= MaxDriveMinutes ? activity.StartTime : activity.StartTime.AddMinutes(MaxDriveMinutes - period.Driven);
                        infringements.Add(new FourAndAHalfHourInfringement(start, (activity.EndTime - start).TotalMinutes) { ActivityIndex = i });
                    }
                    period.Driven += minutes;
                }
            }
            return infringements;
        }

        private void ReadLocations(EntityDataType entityType, long entityId, DateTime startDate, DateTime endDate, List<string> starts, List<string> ends)
        {
            Query("Users.usp_ViewerActivityPlaces_Select",
                  cmd =>
                  {
                      cmd.Parameters.AddWithValue("@entityType", (int)entityType);
                      cmd.Parameters.AddWithValue("@entityID", entityId);
                      cmd.Parameters.AddWithValue("@startDate", startDate);
                      cmd.Parameters.AddWithValue("@endDate", endDate);
                  },
                  r => (Convert.ToInt32(r["EntryType"]) == 0 ? starts : ends).Add(r["Country"] + ", " + r["Place"]));
        }

        private void Query(string procedure, Action<SqlCommand> parameters, Action<IDataRecord> row)
        {
            var builder = new SqlConnectionStringBuilder
                              {
                                  DataSource = _server ?? string.Empty,
                                  InitialCatalog = _database ?? string.Empty,
                                  UserID = _sqlUser ?? string.Empty,
                                  Password = _sqlPassword ?? string.Empty
                              };
            using (var connection = new SqlConnection(builder.ConnectionString))
            using (var command = new SqlCommand(procedure, connection) { CommandType = CommandType.StoredProcedure })
            {
                parameters(command);
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        row(reader);
                    }
                }
            }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// One driver's driving since the last break that ended a driving period.
        /// </summary>
        private sealed class DrivingPeriod
        {
            public double Driven;
            public bool FirstPartTaken;
            public DateTime LastEnd;

            /// <summary>
            /// A break of 45 minutes, or one of 30 after one of 15, ends the driving period.
            /// </summary>
            public void Rest(double minutes)
            {
                if (minutes >= 45 || (FirstPartTaken && minutes >= 30))
                {
                    Driven = 0;
                    FirstPartTaken = false;
                }
                else if (minutes >= 15)
                {
                    FirstPartTaken = true;
                }
            }
        }

        #endregion
    }
}
