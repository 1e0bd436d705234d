/*
 * Holds one day's card activities, overlaps and 4.5-hour infringements, and turns them into daily
 * totals by category. A caller builds it with one of the constructors, then calls
 * ComputeDailyTotals. That method walks the day's own activities and then each overlap's activity
 * list. It lets ActivityDisplayProcessor adjust each activity for the entity type, then adds the
 * duration to the drive, available, other-work, break, rest or out-of-scope total. Totals are
 * rounded to the minute after each list and are never reset, so a second call adds to the first
 * result.
 */
namespace Fenmerex.OFV.Modules.DataViewer.Model
{
    using Libraries.ActivityViewer;
    using System;
    using System.Collections.Generic;
    using VisualHelpers.ActivityDisplay;
    using VisualHelpers.Interfaces;
    using Common.Libraries.App.XCut.Utils;

    public class DayActivities
    {
        /// <summary>
        /// Type of Entity being viewed
        /// </summary>
        private ViewerActivity.EntityDataType _typeOfEntity;

        /// <summary>
        /// Activities for this day
        /// </summary>
        public System.Collections.Generic.IList<CardActivity> Activities;

        /// <summary>
        /// Overlaps for this day
        /// </summary>
        public System.Collections.Generic.IList<Overlap> Overlaps;

        /// <summary>
        /// FourAndAHalfHourInfringements for this day
        /// </summary>
        public System.Collections.Generic.IList<FourAndAHalfHourInfringement> FourAndAHalfHourInfringements;

        /// <summary>
        /// Constructor for DayActivities class
        /// </summary>
        public DayActivities(DateTime startDateTime, ViewerActivity.EntityDataType typeOfEntity)
        {
            this.StartDateTime = startDateTime;
            _typeOfEntity = typeOfEntity;
            // Ends one second (10,000,000 ticks of 100 ns) before the next midnight, so a day
            // starting at 00:00:00 ends at 23:59:59. Only this constructor sets EndDateTime; the
            // others leave it at DateTime.MinValue.
            this.EndDateTime = startDateTime.AddDays(1).Subtract(new TimeSpan(10000000));

            // Empty lists let ComputeDailyTotals run on a new instance. With the other
            // constructors, null arguments stay null, and ComputeDailyTotals throws on a null
            // Activities or Overlaps.
            Activities = new List<CardActivity>();
            Overlaps = new List<Overlap>();
            FourAndAHalfHourInfringements = new List<FourAndAHalfHourInfringement>();
        }

        /// <summary>
        /// Constructor for DayActivities class
        /// </summary>
        public DayActivities(DateTime startDateTime, ViewerActivity.EntityDataType typeOfEntity, IList<CardActivity> activities = null, IList<Overlap> overlaps = null)
        {
            this.StartDateTime = startDateTime;
            _typeOfEntity = typeOfEntity;
            // The lists are stored as given, not copied, so later changes by the caller show up in
            // the totals.
            this.Activities = activities;
            this.Overlaps = overlaps;

        }

        /// <summary>
        /// Constructor for DayActivities class
        /// </summary>
        public DayActivities(
          DateTime startDateTime
        , ViewerActivity.EntityDataType typeOfEntity
        , IList<CardActivity> activities = null
        , IList<Overlap> overlaps = null
        , IList<FourAndAHalfHourInfringement> fourAndAHalfHourInfringements = null
        )
        {
            this.StartDateTime = startDateTime;
            _typeOfEntity = typeOfEntity;
            this.Activities = activities;
            this.Overlaps = overlaps;
            this.FourAndAHalfHourInfringements = fourAndAHalfHourInfringements;

            // These are the starting points; ComputeDailyTotals only adds to them, so they are
            // zero only until its first call.
            this.DriveTotal = new TimeSpan(0);
            this.AvailableTotal = new TimeSpan(0);
            this.OtherWorkTotal = new TimeSpan(0);
            this.BreakTotal = new TimeSpan(0);
            this.RestTotal = new TimeSpan(0);
            this.OutOfScopeTotal = new TimeSpan(0);
        }

        #region Public Properties
        public long CardId { get; private set; }
        public DateTime StartDateTime { get; private set; }
        public DateTime EndDateTime { get; private set; }

        /// <summary>
        /// ActivityBlocks for this day to be used for rendering
        /// </summary>
        public IList<IActivityBlock> ActivityDisplayBlocks { get; set; }
        #endregion

        #region Public TimeSpans
        public TimeSpan DriveTotal { get; private set; }
        public TimeSpan AvailableTotal { get; private set; }
        public TimeSpan OtherWorkTotal { get; private set; }
        public TimeSpan BreakTotal { get; private set; }
        public TimeSpan RestTotal { get; private set; }
        public TimeSpan OutOfScopeTotal { get; private set; }
        #endregion

        /// <summary>
        /// Method to compute the timespans for this day
        /// </summary>
        public void ComputeDailyTotals()
        {
            // The day's own activities come first, followed by each overlap's ColActivity list, so
            // activities held in overlaps count toward the same totals.
            IList<IList<CardActivity>> multipleActivities = new List<IList<CardActivity>>
                                                    {
                                                      this.Activities
                                                    };

            // Loop through the overlaps
            foreach (var overlap in Overlaps)
                multipleActivities.Add(overlap.ColActivity);

            // Process each list of CardActivity
            foreach (var activitiesSet in multipleActivities)
            {
                // Loop through each card activity
                for (int i = 0; i < activitiesSet.Count; i++)
                {
                    CardActivity localActivity = activitiesSet[i];

                    // Process the activity initially to account for the CardActivity.ActivityType swap for 'EntityDataTypes.Vehicle' -->  OtherWork.
                    ActivityDisplayProcessor.ProcessActivity(ref localActivity, _typeOfEntity);
                    DateTime processedActivityEndTime = localActivity.EndTime;
                    // Duration comes from the activity as adjusted by ProcessActivity, since
                    // localActivity may be replaced through the ref argument.
                    TimeSpan duration = new TimeSpan(processedActivityEndTime.Ticks - localActivity.StartTime.Ticks);

                    // If less than 1 min, Make it 1min
                    if (duration.CompareTo(TimeSpan.Zero) < 0)
                        DebugTrace.WriteLine(duration.ToString());
                    // Any duration under a minute, including a negative one, is counted as exactly
                    // 60 seconds, so a 20-second drive adds 1:00 to DriveTotal. The floor is
                    // applied before the IncludeInDayTotal and scope checks.
                    if (duration < TimeSpan.FromSeconds(60))
                        duration = TimeSpan.FromSeconds(60);

                    // Not all activities are to be included in daily totals
                    if (!localActivity.IncludeInDayTotal)
                        continue;

                    // Out-of-scope activities go to OutOfScopeTotal whatever their type. In-scope
                    // types other than the four below add to no total.
                    if (!localActivity.OutOfScope)
                    {
                        // Determine where this activity belongs in terms of daily totalling
                        switch (localActivity.ActivityTypeID)
                        {
                            case CardActivity.ActivityType.Drive:
                                DriveTotal = DriveTotal.Add(duration);
                                break;

                            case CardActivity.ActivityType.Available:
                                AvailableTotal = AvailableTotal.Add(duration);
                                break;

                            case CardActivity.ActivityType.OtherWork:
                                OtherWorkTotal = OtherWorkTotal.Add(duration);
                                break;

                            case CardActivity.ActivityType.BreakRest:
                                // A single break/rest period under 60 minutes counts as break, and
                                // 60 minutes or more as rest: 45 minutes goes to BreakTotal,
                                // exactly 60 to RestTotal.
                                if (duration.TotalMinutes < 60)
                                    BreakTotal = BreakTotal.Add(duration);
                                else
                                    RestTotal = RestTotal.Add(duration);
                                break;
                        }
                    }
                    else
                        OutOfScopeTotal = OutOfScopeTotal.Add(duration);
                }

                    // This rounding runs after each activity list, not once at the end. A total
                    // holding 40 seconds after the day's list is lifted to the next minute before
                    // any overlap durations are added.
                    DriveTotal = RoundTotal(DriveTotal);
                    AvailableTotal = RoundTotal(AvailableTotal);
                    OtherWorkTotal = RoundTotal(OtherWorkTotal);
                    BreakTotal = RoundTotal(BreakTotal);
                    RestTotal = RoundTotal(RestTotal);
                    OutOfScopeTotal = RoundTotal(OutOfScopeTotal);
                }
        }

        /// <summary>
        /// Rounds up to the next whole minute only when the seconds part is 30 or more, and
        /// otherwise keeps the seconds: 1:02:45 becomes 1:03:00, while 1:02:20 stays 1:02:20.
        /// Fractions of a second are ignored by the test and carried along.
        /// </summary>
        private TimeSpan RoundTotal(TimeSpan total)
        {
            if (total.Seconds >= 30)
                total = total.Add(TimeSpan.FromSeconds(60 - total.Seconds));

            return total;
        }
    }
}
