/*
 * Turns activity times into horizontal chart positions and widths. DoMap measures minutes from the
 * chart start, divides them by minutes per pixel and, outside zoom, rounds them. DoZoomMap does
 * the same without rounding, then scales by the configured zoom factor. Consecutive card
 * activities are snapped edge to edge through state kept from the previous call, so each instance
 * must map one sequence of activities in time order. DoInfringementMap places a 4.5-hour
 * infringement inside the block already drawn for its matching drive activity.
 */
using System;
using System.Linq;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces;
using System.Windows.Controls;


namespace Fenmerex.OFV.Modules.DataViewer.Utils
{
    public class ActivityTimeToPixelMap
    {
        /// <summary>
        /// Divisor that turns minutes into pixels; for example, 2 gives one pixel per two minutes.
        /// </summary>
        private readonly double _dMinsPerPixel;
        private readonly DateTime _chart24HrStartDate;
        /// <summary>
        /// Read once from configuration at construction; later configuration changes do not affect
        /// an existing map.
        /// </summary>
        private int _chartZoomFactor;

        private int _day;
        private double _startMin;
        private double _duration;
        /// <summary>
        /// End of the last mapped card activity, in minutes and in pixels, kept between calls for
        /// snapping. The minute value starts at 0, and _startMin is always at least 1, so the first
        /// activity never snaps.
        /// </summary>
        private double _prevActivityEndMin;
        private bool isZoomMap = false;

        private double _prevActivityVisualEndMin;

        // Constructor
        public ActivityTimeToPixelMap(double minsPerPixel, DateTime chart24HrStartDate)
        {
            _dMinsPerPixel = minsPerPixel;
            _chart24HrStartDate = chart24HrStartDate;
            _chartZoomFactor = DataViewerConfiguration.ChartZoomFactor;
        }

        /// <summary>
        /// This method maps activity growth starting points to static starting positions.
        /// Accounts for visual pixel gaps within activity blocks.
        /// </summary>
        public void DoMap(ICommonActivityData activity, out double startVisualMin, out double visualDuration, DateTime? chart24HrStartTime, bool inZoomMap = false)
        {
            DebugTrace.WriteLine("ENTER METHOD - ActivityTimeToPixelMap.DoMap() -------------------------------:");

            DebugTrace.WriteLine(string.Concat("StartDate=", _chart24HrStartDate.ToString(), " StartMin=", _startMin));

            // chart24HrStartTime must have a value. Activities starting before it are clamped to
            // zero minutes.
            long diffTicks = activity.StartTime.Ticks - chart24HrStartTime.Value.Ticks;
            // One minute is added to every start. Example: an activity at 02:30 on a chart
            // starting at 00:00 gives 150 + 1 = 151.
            _startMin = new TimeSpan(diffTicks > 0 ? diffTicks : 0).TotalMinutes + 1;

            DebugTrace.WriteLine( "Activity data StartMin=" + _startMin);


            // Infringements carry their own Duration, which may have been shortened by cropping;
            // every other type uses EndTime minus StartTime.
            if (activity is FourAndAHalfHourInfringement)
            {
                _duration = ((FourAndAHalfHourInfringement)activity).Duration;
            }
            else // Assumed base CommonActivityData.
            {
                _duration = new TimeSpan(activity.EndTime.Ticks - activity.StartTime.Ticks).TotalMinutes;
            }

            DebugTrace.WriteLine("Activity data Duration=" + _duration);

            startVisualMin = _startMin / _dMinsPerPixel;
            visualDuration = _duration / _dMinsPerPixel;

            if (!inZoomMap)
            {
                /* Rounding helps maintain visual pixel continuity between activity blocks, when blocks are snapped together.
                 * This step is removed for zoomed display logic, as, we do not snap blocks together in zoom. */
                DebugTrace.WriteLine( "Rounding startVisualMin and visualDuration.");
                // Example: 151 minutes at 2 minutes per pixel gives 75.5, which rounds away from
                // zero to 76.
                startVisualMin = Math.Round(startVisualMin, 0, MidpointRounding.AwayFromZero);
                visualDuration = Math.Round(visualDuration, 0, MidpointRounding.AwayFromZero);

                DebugTrace.WriteLine("Activity startVisualMin=" + startVisualMin);
                DebugTrace.WriteLine("Activity visualDuration=" + visualDuration);

                // Only card activities take part in snapping and update the stored ends; overlaps
                // and infringements mapped here leave that state alone.
                if (activity is CardActivity)
                {
                    SetStartVisualMin(ref startVisualMin);

                    _prevActivityEndMin = _startMin + _duration;

                    _prevActivityVisualEndMin = startVisualMin + visualDuration;

                }
            }
        }

        /// <summary>
        /// This method maps activity growth starting points to static starting positions.
        /// Accounts for visual pixel gaps within activity blocks, and for overlap in areas of overflow.
        /// Method is required because of the need to perform additional horizontal scaling for (time)zoom.
        /// </summary>
        public void DoZoomMap(CardActivity activity, out double startVisualMin, out double visualDuration, DateTime? zoomStartTime)
        {
            DebugTrace.WriteLine("ENTER METHOD - ActivityTimeToPixelMap.DoZoomMap() -------------------------------:" + _startMin);

            // First map as if it were standard (eg. NOT zoomed)
            DebugTrace.WriteLine("1) Call DoMap() for standard data to logical display pixel map.");
            // With inZoomMap true, DoMap neither rounds, snaps nor updates the stored ends, so the
            // zoom scaling works on unrounded values.
            DoMap(activity, out startVisualMin, out visualDuration, zoomStartTime, true /* inZoomMap */);

            // Now apply additional horizontal zoom scaling to position on chart display
            DebugTrace.WriteLine("2) Scale the standard map to the horizontal zoom factor = " + _chartZoomFactor);

            DebugTrace.WriteLine("Scaling and rounding startVisualMin and visualDuration.");
            // Example: 75.5 pixels at zoom factor 4 gives 302. A start of zero or less is pinned
            // to 0 before rounding.
            startVisualMin = Math.Round(startVisualMin > 0 ? startVisualMin * _chartZoomFactor : 0, 0, MidpointRounding.AwayFromZero);
            visualDuration = Math.Round(visualDuration * _chartZoomFactor, 0, MidpointRounding.AwayFromZero);

            DebugTrace.WriteLine("--Horiz-Scaled * " + _chartZoomFactor + "startVisualMin = : " +
                                  startVisualMin);
            DebugTrace.WriteLine("--Horiz-Scaled * " + _chartZoomFactor + "visualDuration = : " +
                                 visualDuration);

            // Snapping is done after scaling, so the stored visual end is in zoomed pixels, ready
            // for the next DoZoomMap call.
            SetStartVisualMin(ref startVisualMin);

            DebugTrace.WriteLine("3) Store activity data and zoomed visual end points for subsequent snaps.", false, 9999);
            _prevActivityEndMin = _startMin + _duration;
            DebugTrace.WriteLine("--_prevActivityEndMin =  " + _prevActivityEndMin);

            _prevActivityVisualEndMin = startVisualMin + visualDuration;
            DebugTrace.WriteLine("--_prevActivityVisualEndMin =  " + _prevActivityVisualEndMin);
        }

        private void SetStartVisualMin(ref double startVisualMin)
        {
            // The start is replaced with the previous visual end when the rounded start minute
            // equals the rounded previous end minute. Example: the previous activity covered
            // minutes 101 to 151 and ended at pixel 76. The next starts at minute 151, so it
            // begins at 76 whatever its own rounding gave.
            double rndStartMin = Math.Round(_startMin, 0, MidpointRounding.AwayFromZero);
            double rndPrevActivityEndMin = Math.Round(_prevActivityEndMin, 0, MidpointRounding.AwayFromZero);

            startVisualMin = Math.Abs(rndStartMin - rndPrevActivityEndMin) < double.Epsilon
                                 ? _prevActivityVisualEndMin
                                 : startVisualMin;
            DebugTrace.WriteLine("Activity startVisualMin (snapped to _prevActivityVisualEndMin)=" + startVisualMin);
        }

        public void DoInfringementMap(FourAndAHalfHourInfringement infringement, out double startVisualMin,
            out double visualDuration, bool isZoomed, DateTime? zoomStartTime, ref System.Collections.Generic.IList<CardActivity> ca, int day, ref System.Collections.Generic.IList<IActivityBlock> al)
        {
            startVisualMin = 0;
            visualDuration = 0;

            // Picks the first drive activity that either starts with the infringement or ends
            // where the infringement ends (StartTime plus Duration).
            var match = from x in ca where x.ActivityTypeID == CardActivity.ActivityType.Drive && (x.StartTime == infringement.StartTime || x.EndTime == infringement.StartTime.Add(TimeSpan.FromMinutes(infringement.Duration))) select x;
            CardActivity driveInf = match.FirstOrDefault();
            if (driveInf != null)
            {
                driveInf.DriveInfringement = true;

                int i = ca.IndexOf(driveInf);
                // blocks are numbered by activity, and not every activity has one
                var block = al.First(b => b.IndexOfActivity == i && !b.IsOverlap && !b.IsFourAndAHalfHour).Block;

                double pos = 0;
                DateTime endtime = infringement.StartTime.AddMinutes(infringement.Duration);
                DebugTrace.WriteLine("4.5 infringement starting at " + infringement.StartTime + " matched to drive activity block.");

                DebugTrace.WriteLine("INFRINGEMENT DETAILS:");
                DebugTrace.WriteLine("StartTime=" + infringement.StartTime);
                DebugTrace.WriteLine("Duration=" + infringement.Duration + " mins");
                DebugTrace.WriteLine("Calculated End Time=" + endtime);
                DebugTrace.WriteLine("DRIVE ACTIVITY DETAILS:");
                DebugTrace.WriteLine("StartTime=" + driveInf.StartTime);
                DebugTrace.WriteLine("End Time=" + driveInf.EndTime);

                // An infringement that starts with the drive begins at the block's left edge, with
                // pos left at 0.
                if (driveInf.StartTime == infringement.StartTime)
                {
                    startVisualMin = block.X;
                }
                else
                {
                    DateTime newTime = endtime;
                    double infringeDuration = newTime.Subtract(infringement.StartTime).TotalMinutes;
                    double driveDuration = new TimeSpan(driveInf.EndTime.Ticks - driveInf.StartTime.Ticks).TotalMinutes;
                    // The infringement fills the tail of the drive block. Example: a 60-minute
                    // drive in a block at X 100, width 30, with a 20-minute infringement gives
                    // fraction 1/3, start 130 - 10 = 120 and pos 20.
                    double percentage = infringeDuration / driveDuration;
                    startVisualMin = (block.X + block.Width) - (block.Width * percentage);
                    startVisualMin = Math.Round(startVisualMin, 0, MidpointRounding.ToEven);
                    pos = startVisualMin - block.X;
                }

                if (driveInf.EndTime == endtime)
                {
                    // Continuing the example, the width is 30 - 20 = 10 pixels.
                    visualDuration = block.Width - pos;
                }
                else
                {
                    // In this branch visualDuration stays 0, so nothing is drawn for the
                    // infringement although its start was set.
                    DebugTrace.WriteLine("ERROR: 4.5 hr infringment end time does not correctly match associated drive activity end time. Check usp_clr_FourAndAHalfHourProcess for possible error.");
                }
            }
            else
            {
                // Both outputs stay 0 here, and no drive activity is flagged.
                DebugTrace.WriteLine("OVERLAP drive infringmement assumed: the 4.5 hour infringement starting at " +
                                 infringement.StartTime + " does not have an associated drive activity from the primary activities collection.");
            }
        }
    }
}
