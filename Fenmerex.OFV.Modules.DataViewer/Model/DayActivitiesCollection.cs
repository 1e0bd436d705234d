#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;
using ViewerActivity = Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer.ViewerActivity;
using Fenmerex.OFV.Modules.DataViewer.Utils;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

#endregion

namespace Fenmerex.OFV.Modules.DataViewer.Model
{
    /// <summary>
    /// Collects and parses all parameters for the query based upon the type of entity.
    /// </summary>
    public class DayActivitiesCollection
    {
        #region == Fields ==

        // Creates a foundation for the data structure.
        private readonly ViewerActivity.EntityDataType _typeOfEntity;
        private readonly long _entityId;
        private readonly int _dataSlot;
        private readonly bool _boolDataSlot;
        private readonly DateTime _startDate;
        private readonly DateTime _endDate;
        private readonly bool _allData;
        private readonly DateTime _endDateNextDay;
        private readonly ActivityTimeIntersect _ati;

        private DayActivitiesCloneFactory _dayActivitiesCloneFactory;
        private IList<CardActivity> _activities;
        private IList<Overlap> _overlaps;
        private IOrderedEnumerable<Overlap> _orderedOverlaps;
        private IList<FourAndAHalfHourInfringement> _fourAndAHalfHourInfringements;
        private bool _overlapIsZoomed;

        #endregion

        #region ++ Constructors/Destructors ++

        /// <summary>
        /// Retrieves a collection of Day Activities for the specified Entity
        /// </summary>
        /// <param name="typeOfEntity">Type of entity to intialise this object from</param>
        /// <param name="entityId">Entity identifier</param>
        /// <param name="dataSlot">Card data slot</param>
        /// <param name="startDate">Start date</param>
        /// <param name="numberOfDays">Number Of Days</param>
        /// <param name="allData">All data</param>
        public DayActivitiesCollection(ViewerActivity.EntityDataType typeOfEntity, long entityId, int dataSlot,  DateTime startDate, int numberOfDays, bool allData)
        {
            _allData = allData;
            _startDate = startDate;
            _dataSlot = dataSlot;
            _boolDataSlot = dataSlot != 0;
            _entityId = entityId;
            _typeOfEntity = typeOfEntity;
            _endDate = startDate.AddDays(numberOfDays).Subtract(new TimeSpan(10000000));// 1 second before next day start time
            _endDateNextDay = _endDate.AddDays(1);// 1 second before next day start time
            _ati = new ActivityTimeIntersect();
            CollectionHasData = GetDayActivities();
        }

        #endregion

        #region == Public Properties ==

        /// <summary>
        /// Determines whether the collection has data.
        /// </summary>
        public bool CollectionHasData { get; private set; }
        
        /// <summary>
        /// Get list of day activities by day for Seven Day chart
        /// </summary>
        public IList<DayActivities> DayActivitiesSevenDayList { get; private set; }

        /// <summary>
        /// Get list of day activities by day for Twenty Four hour day start chart
        /// </summary>
        public DayActivities[] DayActivities24HrZoomList
        {
            get
            {
                return _ati.DayActivities24HrZoomList;
            }
        }

        /// <summary>
        /// Gets or Sets the card identifier number
        /// </summary>
        public string CardNumber { get; private set; }

        /// <summary>
        /// Gets or Sets the driver name
        /// </summary>
        public string DriverName { get; private set; }

        /// <summary>
        /// Gets or Sets the vehicle registration number
        /// </summary>
        public string Vrn { get; private set; }
 
        /// <summary>
        /// startLocations
        /// </summary>
        public List<String> StartLocations { get; private set; }

        /// <summary>
        /// endLocations
        /// </summary>
        public List<String> EndLocations { get; private set; }

        #endregion

        #region == Public Methods ==

        /// <summary>
        /// Gets the 24 hr zoomed activities.
        /// </summary>
        /// <param name="refStartTime">The start time.</param>
        /// <param name="zoomDayIndex">Index of the zoom day.</param>
        /// <returns></returns>
        public DayActivities Get24HrZoomActivities(ref DateTime refStartTime, int zoomDayIndex)
        {
            _overlapIsZoomed = false; // Clear the flag indicating we are zooming overlaps as we are using day
            refStartTime = RoundDownZoomedStartTime(refStartTime);
            var zoomStartDateTime = refStartTime;

            DayActivities zoomDayActivities = new DayActivities(zoomStartDateTime, _typeOfEntity);
            zoomDayActivities = _dayActivitiesCloneFactory.CloneDayActivities(zoomStartDateTime,zoomStartDateTime.Add23h59m59s(), false);

            DebugTrace.WriteLine("Pre 24hr boundary activity cropping :------------------------------------------.");
            TraceActivitiesCollection(zoomDayActivities.Activities);
            zoomDayActivities = _ati.CropDayActivitiesAtTimeIntersects(zoomDayActivities, zoomStartDateTime,
                zoomStartDateTime.Add23h59m59s(), zoomDayIndex, true);
            return zoomDayActivities;
        }

        /// <summary>
        ///  Round down the zoomed start time to nearest 15 minutes
        /// </summary>
        /// <param name="startTime"></param>
        /// <returns></returns>
        private DateTime RoundDownZoomedStartTime(DateTime startTime)
        {
            DateTime roundedDateTime = DateTime.MinValue;
            var intMinVal = startTime.Minute;
            if (intMinVal >= 0 && intMinVal < 15)
            {
                intMinVal = 0;
            }
            if (intMinVal >= 15 && intMinVal < 30)
            {
                intMinVal = 15;
            }
            if (intMinVal >= 30 && intMinVal < 45)
            {
                intMinVal = 30;
            }
            if (intMinVal >= 45 && intMinVal < 60)
            {
                intMinVal = 45;
            }
            roundedDateTime = startTime.AddMinutes(-1 * startTime.Minute);
            roundedDateTime = roundedDateTime.AddMinutes(intMinVal);
            return roundedDateTime;
        }

        /// <summary>
        /// Gets the day activities day start chart.
        /// </summary>
        /// <param name="startDateTime">The start date time.</param>
        /// <param name="endDateTime">The end date time.</param>
        /// <param name="zoomDayIndex">Index of the zoom day.</param>
        /// <param name="dayIsZoomed">Whether the day is zoomed.</param>
        /// <returns></returns>
        public DayActivities GetSelectedOverlapZoomActivities(DateTime startDateTime, DateTime endDateTime, int zoomDayIndex, bool dayIsZoomed = false)
        {
            // Activities have the potential to have overlaps with the Activities in their day and the following day, therefore use the seven day collection to
            // obtain the next day's activities as potentially the overlaps could also span or start in the next day and assign the day as the day the overlap starts..
            _overlapIsZoomed = true; // RecomputeAllMethods use overlaps rather than activities
            DayActivities zoomOverlapActivities = new DayActivities(startDateTime,  _typeOfEntity);
            if (!dayIsZoomed)
            {
                // Use seven day chart data
                zoomOverlapActivities.Overlaps = DayActivitiesSevenDayList[zoomDayIndex].Overlaps.ToList();
                zoomOverlapActivities.FourAndAHalfHourInfringements = DayActivitiesSevenDayList[zoomDayIndex].FourAndAHalfHourInfringements.ToList();
            }
            else
            {
                zoomOverlapActivities = _dayActivitiesCloneFactory.CloneDayActivities(startDateTime, endDateTime, true);
            }
           
            // Crop the activities and overlaps to the day selected
            zoomOverlapActivities.Overlaps = _ati.CropOverlapsAtTimeIntersects(zoomOverlapActivities.Overlaps, startDateTime, endDateTime, zoomDayIndex, false);
            zoomOverlapActivities.ComputeDailyTotals();

            DayActivities24HrZoomList[zoomDayIndex] = zoomOverlapActivities;
            return zoomOverlapActivities;
        }

        #endregion

        #region == Protected Methods ==

        /// <summary>
        /// Gets the day activities.
        /// </summary>
        /// <returns></returns>
        protected bool GetDayActivities()
        {
            DayActivitiesSevenDayList = new List<DayActivities>();
            var viewerActivity = new ViewerActivity();
            viewerActivity.GetData(_typeOfEntity, _entityId, _dataSlot, _startDate, _endDateNextDay, AppConfiguration.Settings.ServerLocation, AppConfiguration.Settings.MainDatabaseName,
                AppConfiguration.OFVSQLUser, AppConfiguration.OFVSQLUserPassword, _allData);

            if(viewerActivity.Activities.Count == 0)
            {
                return false;// no data
            }

            // Get the Card Number and Driver Name from the Activities collection
            CardNumber = viewerActivity.Activities[0].DriverCardNumber;
            DriverName = viewerActivity.Activities[0].DriverForenames + " " + viewerActivity.Activities[0].DriverSurname;
            Vrn = viewerActivity.Activities[0].VRN;
            _activities = viewerActivity.Activities;
            _overlaps = viewerActivity.Overlaps;
            _fourAndAHalfHourInfringements = viewerActivity.FourAndAHalfHourInfingements;
            _dayActivitiesCloneFactory = new DayActivitiesCloneFactory(_activities, _overlaps, _fourAndAHalfHourInfringements, _typeOfEntity, _boolDataSlot);
            StartLocations = viewerActivity.StartLocations;
            EndLocations = viewerActivity.EndLocations;

            // Create an ordered enumerable of Activities, so the can be chunked into DayActivities - Basic structure for days
            var orderedActivities = _activities.OrderBy(cardActivity => cardActivity.StartTime, new DateTimeComparer());

            _orderedOverlaps = _overlaps.OrderBy(overlap => overlap.StartTime, new DateTimeComparer());
            var _orderedFourAndAHalfHourInfringements = _fourAndAHalfHourInfringements.OrderBy(fourAndAHalfHourInfringement => fourAndAHalfHourInfringement.StartTime, new DateTimeComparer());
            // The first day is the earliest day when multiple slots
            var previousDay = DateTime.MinValue;
            DateTime compareDate;
            int indexOfDay;
            var existingDayFound = false;

            compareDate = DateTime.Parse(_activities[0].StartTime.ToShortDateString());
            indexOfDay = CheckForBlankActivityDays(DateTime.Parse(_startDate.ToShortDateString()), compareDate, true);
            if(indexOfDay > 0)
            {
                indexOfDay--;
            }
            
            foreach (var cardActivity in orderedActivities)
            {
                compareDate = DateTime.Parse(cardActivity.StartTime.ToShortDateString());

                if (compareDate != previousDay)
                {
                    // a new day is identified insert a blank day if required and insert the new day
                    if (previousDay != DateTime.MinValue)
                    {
                        // Check for any skipped days - If there is a skip add blank day records
                        indexOfDay += CheckForBlankActivityDays(previousDay, compareDate);
                    }
                    previousDay = compareDate;
                    DayActivitiesSevenDayList.Add(new DayActivities(previousDay, _typeOfEntity));
                    if (indexOfDay == 0 && !existingDayFound)
                    {
                        existingDayFound = true;
                        indexOfDay = DayActivitiesSevenDayList.Count - 1;
                    }
                    else
                    {
                        indexOfDay++;
                    }
                }
                DayActivitiesSevenDayList[indexOfDay].Activities.Add(cardActivity); // Add activity to day list
            }

            // If there are empty days after the last day with times this will have to be handled 7 days - last chart day
            compareDate = _endDate.AddDays(1);
            indexOfDay += CheckForBlankActivityDays(previousDay, DateTime.Parse(compareDate.ToShortDateString()));

            //Overlaps
            indexOfDay = 0;
            previousDay = DateTime.MinValue;
            existingDayFound = false;
            for (var dayIndex = 0; dayIndex < 7; dayIndex++)
            {
                var dayStartDate = DayActivitiesSevenDayList[dayIndex].StartDateTime;
                var dayOverlaps = _overlaps
                    .Where(o => ((o.StartTime <= dayStartDate && o.EndTime >= dayStartDate) || o.StartTime >= dayStartDate) && o.StartTime < dayStartDate.AddHours(24))
                    .OrderBy(o => o.StartTime)
                    .ToList();
                foreach (var dayOverlap in dayOverlaps)
                {
                    DayActivitiesSevenDayList[dayIndex].Overlaps.Add(new Overlap
                    {
                        ColActivity = dayOverlap.ColActivity,
                        StartTime = dayOverlap.StartTime,
                        EndTime = dayOverlap.EndTime,
                        UniqueID = dayOverlap.UniqueID
                    });
                }
                DayActivitiesSevenDayList[dayIndex].Overlaps = _dayActivitiesCloneFactory.CloneDayActivities(dayStartDate, dayStartDate.Add23h59m59s(), true).Overlaps;
                DayActivitiesSevenDayList[dayIndex].Overlaps = _ati.CropOverlapsAtTimeIntersects(DayActivitiesSevenDayList[dayIndex].Overlaps, dayStartDate, dayStartDate.Add23h59m59s(), dayIndex, false);
            }

            // FourAndAHalfHour
            indexOfDay = 0;
            previousDay = DateTime.MinValue;
            existingDayFound = false;
            foreach (var orderedFAAHH in _orderedFourAndAHalfHourInfringements)
            {
                compareDate = DateTime.Parse(orderedFAAHH.StartTime.ToShortDateString());
                var targetDay = FindNextTargetDay(indexOfDay,compareDate);
                if (targetDay >= 7)
                {
                    continue; // Date is not one of the charted days
                }
                indexOfDay = targetDay;
                DayActivitiesSevenDayList[indexOfDay].FourAndAHalfHourInfringements.Add(orderedFAAHH); // Add Infringements to day list
            }

            foreach (var index in DayActivitiesSevenDayList)
            {
                index.ComputeDailyTotals();
            }
            return true;// has data
        }

        /// <summary>
        /// Finds the next target day.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <param name="comparerDate">The comparer date.</param>
        private int FindNextTargetDay(int i,DateTime comparerDate)
        {
            if (comparerDate != DateTime.Parse(DayActivitiesSevenDayList[i].StartDateTime.ToShortDateString()))
            {
                i++;
                if (i < 7)
                {
                    i = FindNextTargetDay(i,comparerDate);// Keep adding until date is found
                }
            }
            return i;
        }

        /// <summary>
        /// Checks for blank days
        /// </summary>
        /// <param name="previousDay"></param>
        /// <param name="compareDate"></param>
        /// <param name="isStartDateComparison"></param>
        /// <returns></returns>
        private int CheckForBlankActivityDays(DateTime previousDay, DateTime compareDate, bool isStartDateComparison = false)
        {
            var skipDaysCount = 0;
            if (isStartDateComparison)
            {
                if (previousDay > DateTime.MinValue)
                {
                    if ((compareDate - previousDay).Days > 0)
                    {
                        int daysToAdd;
                        daysToAdd = (compareDate - previousDay).Days - 1;
                        for (int i = 0; i <= daysToAdd; i++)
                        {
                            //The range of days that requires adding of a new day is starting day to day of activity.
                            DayActivitiesSevenDayList.Add(new DayActivities(previousDay.AddDays(i), _typeOfEntity));
                            skipDaysCount++;
                        }
                    }
                }
            }
            else
            {
                if (previousDay > DateTime.MinValue)
                {
                    if ((compareDate - previousDay).Days > 1)
                    {
                        int daysToAdd;
                        // Example Day 1, 15 Apr and Day 2, 18 Apr Add 2 days before the current day 18 Apr(+1 [ 16,& 17 Apr])
                        daysToAdd = (compareDate - previousDay).Days - 1;
                        for (int i = 1; i <= daysToAdd; i++)
                        {
                            DayActivitiesSevenDayList.Add(new DayActivities(previousDay.AddDays(i), _typeOfEntity));
                            skipDaysCount++;
                        }
                    }
                }
            }
            return skipDaysCount;
        }

        /// <summary>
        /// Traces the activities 
        /// </summary>
        /// <param name="activities"></param>
        public void TraceActivitiesCollection(IList<CardActivity> activities)
        {
            foreach (var activity in activities)
            {
                DebugTrace.WriteLine(" StartTime=" + activity.StartTime.ToString() + " EndTime=" + activity.EndTime.ToString() + " Type=" + activity.ActivityTypeCode);
            }
        }

        #endregion
    }
}
