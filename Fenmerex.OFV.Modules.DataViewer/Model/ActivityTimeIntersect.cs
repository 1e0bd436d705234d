/*
 * Clips a day's activities, overlaps and 4.5-hour infringements to a start and end time, changing
 * the items in place. CropDayActivitiesAtTimeIntersects is the entry point. It crops the three
 * collections, recomputes the day's totals from the cropped times, and in 24-hour zoom mode keeps
 * the result in a per-day slot. The activity and infringement croppers change only the first and
 * last entries, so they need each list in time order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Modules.DataViewer.Utils;


namespace Fenmerex.OFV.Modules.DataViewer.Model
{
    /// <summary>
    /// Helper class
    /// </summary>
    public class ActivityTimeIntersect
    {
        public ActivityTimeIntersect()
        {
            // One slot per day, so dayIndex must be 0 to 6 whenever is24HrZoom is true; slots stay
            // null until a zoomed day is cropped into them.
            DayActivities24HrZoomList = new DayActivities[7];
        }

        public DayActivities[] DayActivities24HrZoomList { get; set; }

        /// <summary>
        /// Call this to crop the activities consistent with timeframe crossing boundaries.
        /// </summary>
        public DayActivities CropDayActivitiesAtTimeIntersects(DayActivities da, DateTime startTime, DateTime endTime, int dayIndex, bool is24HrZoom = false)
        {
            DebugTrace.WriteLine("Pre 24hr boundary activity cropping :------------------------------------------.", false, 9999);

            // The same DayActivities instance is changed and returned, so any caller holding a
            // reference sees the cropped times.
            da.Activities = CropActivitiesAtTimeIntersects(da.Activities, startTime, endTime, dayIndex, is24HrZoom);

            DebugTrace.WriteLine("Post 24hr boundary activity cropping :------------------------------------------.", false, 9999);

            da.Overlaps = CropOverlapsAtTimeIntersects(da.Overlaps, startTime, endTime, dayIndex, is24HrZoom);

            da.FourAndAHalfHourInfringements = CropFourAndAHalfHrInfrngAtTimeIntersects(da.FourAndAHalfHourInfringements, startTime, endTime, dayIndex, is24HrZoom);

            // Totals are recomputed only after all three collections are cropped, so they count
            // only minutes inside the window; calling it earlier would include the parts outside
            // the window.
            da.ComputeDailyTotals();

            if (is24HrZoom)
            {
                // Overwrites any earlier entry for the same day index.
                DayActivities24HrZoomList[dayIndex] = da;
            }

            return da;
        }

        /// <summary>
        /// Call this to crop the activities consistent with timeframe crossing boundaries.
        /// </summary>
        /// <returns>IList<CardActivity></returns>
        private IList<CardActivity> CropActivitiesAtTimeIntersects(IList<CardActivity> activities, DateTime startTime, DateTime endTime, int dayIndex, bool is24HrZoom = false)
        {
            // An empty list is returned unchanged.
            if (activities.Count > 0)
            {
                // Only the first item can start before the window and only the last can end after
                // it, given time order. Example: with a window from 00:00 to 24:00, a first
                // activity starting at 23:00 the day before has its start moved to 00:00.
                if (activities[0].StartTime < startTime)
                {
                    activities[0].StartTime = startTime;
                }
                if (activities[activities.Count - 1].EndTime > endTime)
                {
                    activities[activities.Count - 1].EndTime = endTime;
                }
            }
            return activities;
        }

        /// <summary>
        /// Call this to crop the overlaps consistent with timeframe crossing boundaries.
        /// </summary>
        /// <returns>IList<Overlap></returns>
        public IList<Overlap> CropOverlapsAtTimeIntersects(IList<Overlap> overlaps, DateTime startTime, DateTime endTime, int dayIndex, bool is24HrZoom = false)
        {
            int i = 0;

            if (overlaps.Count > 0)
            {
                foreach (var overlap in overlaps)
                {
                    // Each overlap is clamped only if it actually spans a boundary; an overlap
                    // lying wholly before startTime or wholly after endTime keeps its times.
                    if (overlaps[i].StartTime <= startTime && overlaps[i].EndTime >= startTime)
                    {
                        overlaps[i].StartTime = startTime;
                    }
                    
                    if (overlaps[i].EndTime >= endTime && overlaps[i].StartTime <= endTime)
                    {
                        overlaps[i].EndTime = endTime;
                    }

                    // The overlap's contained activities are cropped by the same first/last rule,
                    // and ToList stores them as a new List.
                    overlaps[i].ColActivity = CropActivitiesAtTimeIntersects(overlaps[i].ColActivity, startTime, endTime, dayIndex, is24HrZoom).ToList();
                    i++;
                }

            }

            return overlaps;

        }

        /// <summary>
        /// Call this to crop the FourAndAHalfHourInfringements consistent with timeframe crossing boundaries.
        /// </summary>
        private IList<FourAndAHalfHourInfringement> CropFourAndAHalfHrInfrngAtTimeIntersects(IList<FourAndAHalfHourInfringement> fourAndAHalfHourInfringements, DateTime startTime, DateTime endTime, int dayIndex, bool is24HrZoom = false)
        {
            if (fourAndAHalfHourInfringements.Count > 0)
            {
                // The start is clamped before the end check, so a single infringement crossing
                // both boundaries gets a duration measured from the clamped start.
                if (fourAndAHalfHourInfringements[0].StartTime < startTime)
                {
                    fourAndAHalfHourInfringements[0].StartTime = startTime;
                }
                if (fourAndAHalfHourInfringements[fourAndAHalfHourInfringements.Count - 1].EndTime > endTime)
                {
                    // The end is cropped by shortening Duration, because the pixel map sizes
                    // infringements from Duration. Example: an infringement starting at 23:00 with
                    // a window ending at 24:00 gets Duration 60.
                    fourAndAHalfHourInfringements[fourAndAHalfHourInfringements.Count - 1].Duration =
                        (endTime - fourAndAHalfHourInfringements[fourAndAHalfHourInfringements.Count - 1].StartTime).TotalMinutes;

                }
            }

            return fourAndAHalfHourInfringements;
        }



    }
}
