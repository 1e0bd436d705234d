/*
 * Builds a detached copy of one time window's card activities, overlaps and four-and-a-half-hour
 * infringements from the full lists handed to the constructor. CloneDayActivities filters each
 * source list to items that are running at the window start or start inside the window, and sorts
 * them by start time. It then hands them to the private Clone methods, which copy each item into a
 * new object so the result can be changed without touching the source lists. Overlap clones carry
 * their own activity lists, re-filtered with the same rules as the top-level activities. The
 * factory keeps only its constructor inputs, so one instance can serve many windows.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;


namespace Fenmerex.OFV.Modules.DataViewer.Model
{
    public class DayActivitiesCloneFactory
    {
        /// <summary>
        /// Source lists covering every window; this class only reads them and never changes them.
        /// </summary>
        private readonly IList<CardActivity> _activities;
        private readonly IList<Overlap> _overlaps;
        private readonly IList<FourAndAHalfHourInfringement> _fourAndAHalfHourInfringements;

        /// <summary>
        /// When this is not the enum's default value, the slot test in the activity filters is
        /// skipped and activities from either slot are kept.
        /// </summary>
        private readonly ViewerActivity.EntityDataType _typeOfEntity;
        /// <summary>
        /// Slot an activity must have to pass the filter when the entity type is the default;
        /// out-of-scope activities pass regardless of slot.
        /// </summary>
        private readonly bool _boolDataSlot;

        public DayActivitiesCloneFactory(IList<CardActivity> activities, IList<Overlap> overlaps, IList<FourAndAHalfHourInfringement> fourAndAHalfHourInfringements, ViewerActivity.EntityDataType typeOfEntity, bool boolDataSlot)
        {
            _activities = activities;
            _overlaps = overlaps;
            _fourAndAHalfHourInfringements = fourAndAHalfHourInfringements;

            _typeOfEntity = typeOfEntity;
            _boolDataSlot = boolDataSlot;
        }

        public DayActivities CloneDayActivities(System.DateTime startTime, System.DateTime endTime, bool isOverlapClone = false)
        {
            // rtnActivities receives the clones, while filteredActivities only holds the filtered
            // originals between the filter step and the clone step.
            var rtnActivities = new DayActivities(startTime, _typeOfEntity);
            var filteredActivities = new DayActivities(startTime, _typeOfEntity);
            
            // For an overlap clone the top-level Activities are not set here and stay as the
            // DayActivities constructor leaves them; only overlaps and infringements are filled.
            if (!isOverlapClone)
            {
                // Keeps an activity that spans the window start or starts inside the window. For a
                // window from 00:00 to 23:59, an activity from 22:00 the day before to 01:00 is
                // kept. One ending exactly at 00:00 is dropped because EndTime must be later than
                // startTime. One starting exactly at 23:59 is kept because endTime is inclusive.
                filteredActivities.Activities = _activities.Where(a => (a.StartTime <= startTime && a.EndTime > startTime ||
                                                                        a.StartTime >= startTime) &&

                                                                       a.StartTime <= endTime &&

                                                                       (
                                                                           _typeOfEntity != default(ViewerActivity.EntityDataType) ||
                                                                           a.Slot == _boolDataSlot ||
                                                                           a.ActivityTypeID == CardActivity.ActivityType.OutOfScope
                                                                       )
                                                                      ).OrderBy(a => a.StartTime).ToList();

                rtnActivities.Activities = CloneActivities(filteredActivities.Activities);
            }

            // Same window test as for activities, except that an overlap ending exactly at
            // startTime is kept because EndTime is compared with >=.
            filteredActivities.Overlaps = _overlaps.Where(o =>     (o.StartTime <= startTime && o.EndTime >= startTime ||
                                                                                  o.StartTime >= startTime) &&
                                                                  o.StartTime <= endTime
                                                                 ).OrderBy(o => o.StartTime).ToList();
            // The window bounds are passed on so the activities inside each overlap can be
            // filtered by the same rule.
            rtnActivities.Overlaps = CloneOverlaps(filteredActivities.Overlaps, startTime, endTime);

            // Infringements use the same inclusive test as overlaps and have no slot or entity
            // filter.
            filteredActivities.FourAndAHalfHourInfringements = _fourAndAHalfHourInfringements.Where(f => (f.StartTime <= startTime && f.EndTime >= startTime ||
                                                                                  f.StartTime >= startTime) &&
                                                                                  f.StartTime <= endTime

                                                                 ).OrderBy(o => o.StartTime).ToList();

            rtnActivities.FourAndAHalfHourInfringements = CloneFourAndAHalfHourInfringements(filteredActivities.FourAndAHalfHourInfringements);

            return rtnActivities;
        }

        /// <summary>
        /// Copies each activity's listed properties into a new CardActivity, keeping input order;
        /// string values are assigned, so each clone refers to the same string objects as its
        /// source.
        /// </summary>
        private IList<CardActivity> CloneActivities(IEnumerable<CardActivity> refActivities)
        {
            IList<CardActivity> rtnActivities = new List<CardActivity>();

            foreach (var refActivity in refActivities)
            {
                rtnActivities.Add(new CardActivity()
                {
                    ActivityTypeCode = refActivity.ActivityTypeCode,
                    ActivityTypeID = refActivity.ActivityTypeID,
                    AddedForOOS = refActivity.AddedForOOS,
                    CardID = refActivity.CardID,
                    CardStatus = refActivity.CardStatus,
                    DailyRecordID = refActivity.DailyRecordID,
                    DataSource = refActivity.DataSource,
                    DriveInfringement = refActivity.DriveInfringement,
                    DriverCardNumber = refActivity.DriverCardNumber,
                    DriverForenames = refActivity.DriverForenames,
                    DriverID = refActivity.DriverID,
                    DriverSurname = refActivity.DriverSurname,
                    DrivingStatus = refActivity.DrivingStatus,
                    EndTime = refActivity.EndTime,
                    IncludeInDayTotal = refActivity.IncludeInDayTotal,
                    OutOfScope = refActivity.OutOfScope,
                    Slot = refActivity.Slot,
                    StartTime = refActivity.StartTime,
                    UniqueID = refActivity.UniqueID,
                    VIN = refActivity.VIN,
                    VRN = refActivity.VRN,
                    VehicleID = refActivity.VehicleID,
                    Withdrawal = refActivity.Withdrawal
                });

            }
            return rtnActivities;
        }

        /// <summary>
        /// Rebuilds each overlap with its own StartTime, EndTime and UniqueID. Its ColActivity list
        /// is cloned first and then filtered and sorted with the top-level activity rules, so a
        /// cloned overlap can hold fewer activities than its source.
        /// </summary>
        private IList<Overlap> CloneOverlaps(IEnumerable<Overlap> refOverlaps, System.DateTime startTime, System.DateTime endTime)
        {
            IList<Overlap> rtnOverlaps = new List<Overlap>();

            foreach (var refOverlap in refOverlaps)
            {
                rtnOverlaps.Add(new Overlap()
                {
                    ColActivity = CloneActivities(refOverlap.ColActivity).Where(a => (a.StartTime <= startTime && a.EndTime > startTime ||
                                                                                      a.StartTime >= startTime) &&

                                                                                     a.StartTime <= endTime &&

                                                                                     (
                                                                                         _typeOfEntity != default(ViewerActivity.EntityDataType) ||
                                                                                         a.Slot == _boolDataSlot ||
                                                                                         a.ActivityTypeID == CardActivity.ActivityType.OutOfScope
                                                                                     )
                                                                                    ).OrderBy(a => a.StartTime).ToList(),
                    EndTime = refOverlap.EndTime,
                    StartTime = refOverlap.StartTime,
                    UniqueID = refOverlap.UniqueID
                });

            }
            return rtnOverlaps;
        }

        /// <summary>
        /// Each copy is built from StartTime and Duration through the constructor, and
        /// ActivityIndex is copied as is; only these three values are taken from the source.
        /// </summary>
        private IList<FourAndAHalfHourInfringement> CloneFourAndAHalfHourInfringements(IEnumerable<FourAndAHalfHourInfringement> refFourAndAHalfHourInfringements)
        {
            IList<FourAndAHalfHourInfringement> rtnFourAndAHalfHourInfringements = new List<FourAndAHalfHourInfringement>();

            foreach (var refFourAndAHalfHourInfringement in refFourAndAHalfHourInfringements)
            {
                rtnFourAndAHalfHourInfringements.Add(new FourAndAHalfHourInfringement(refFourAndAHalfHourInfringement.StartTime,
                                                        refFourAndAHalfHourInfringement.Duration)
                {
                    ActivityIndex = refFourAndAHalfHourInfringement.ActivityIndex
                });
            }
            return rtnFourAndAHalfHourInfringements;

        }
    }
}
