/*
 * Builds and draws a speed graph for one entity as vertical WPF line visuals, and turns mouse
 * input on it into a time and speed readout. The constructor fetches speed records for a day, hour
 * or five-minute window starting at viewerHost.StartDate and turns them into points once, through
 * GetSpeedPoints and GetBatchSpeedPoints. OnRender then rebuilds one line per point in Children
 * and adds a final slot for the cursor line. OnMouseMove fills that slot in the five-minute view
 * and writes to two template text boxes, so it needs OnRender to have run first. A left click
 * hit-tests the lines and stores SelectedTimePoint. SpeedRecords, VisualSpeedPoints and Children
 * hold the state these steps share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Modules.DataViewer.Contracts.DA;
using Fenmerex.OFV.Modules.DataViewer.CustomControls;
using Fenmerex.OFV.Modules.DataViewer.Data.Enums;
using Fenmerex.OFV.Modules.DataViewer.Data.SpeedViewer;
using Fenmerex.OFV.Modules.DataViewer.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.Model;
using Fenmerex.OFV.Modules.DataViewer.Utils;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHosts
{
    /// <summary>
    /// Draws itself only through child visuals kept in Children, not through the DrawingContext
    /// passed to OnRender; the two overrides at the end expose those children to WPF.
    /// </summary>
    public class SpeedGraphVisualHost : FrameworkElement
    {
        private readonly SpeedViewer speedViewer;
        private readonly ISpeedViewerHost viewerHost;
        /// <summary>
        /// One line visual per entry of VisualSpeedPoints, in the same order, followed by a final
        /// slot that starts as null and holds the red cursor line in the five-minute view.
        /// </summary>
        protected VisualCollection Children;
        /// <summary>
        /// X is the pixel column; Y is the height of the line above the baseline at y = 171, and it
        /// already includes DataViewerConfiguration.SpeedGraphHeightAdjust.
        /// </summary>
        protected IList<Point> VisualSpeedPoints;
        /// <summary>
        /// Record for the minute before speedViewer.StartTime, refreshed on mouse moves in the
        /// five-minute view; it keeps its previous value when a fetch returns nothing.
        /// </summary>
        private ISpeedRecord _preceedingMinute;
        /// <summary>
        /// Resolved when the object is created, before the constructor body runs; GetSpeedPoints
        /// resolves its own provider separately.
        /// </summary>
        private ISpeedViewerDataProvider _speedViewerDataProvider = IoC.Get<ISpeedViewerDataProvider>();
        /// <summary>
        /// Stays 1 when there is no data or for the five-minute range, and is set to 1.4 for the
        /// hour range.
        /// </summary>
        private readonly double speedPointVisualWidth = 1.0d;

        /// <summary>
        /// hasNoData is set to true only when no points could be built and is left unchanged
        /// otherwise, so the caller must initialise it.
        /// </summary>
        public SpeedGraphVisualHost(SpeedViewer speedViewer, ref bool hasNoData)
        {
            SnapsToDevicePixels = true;
            this.speedViewer = speedViewer;
            viewerHost = speedViewer.ViewerHost;
            // The range must be set before GetSpeedPoints runs, because that method picks the time
            // window and the bucketing from it.
            SpeedDataRangeVal = speedViewer.SpeedDataRange;

            Children = new VisualCollection(this);

            // All points are built here, so data is fetched once per instance; rendering only
            // turns these points into lines.
            VisualSpeedPoints = GetSpeedPoints();

            // With no points the constructor stops here, leaving the default width and no margin;
            // OnRender still adds the single reserved slot.
            if (!VisualSpeedPoints.Any())
            {
                hasNoData = true;

                return;
            }

            if (SpeedDataRangeVal == SpeedDataRange.FiveMins)
            {
                speedPointVisualWidth = 1.0d;
            }
            else if (SpeedDataRangeVal == SpeedDataRange.Hour)
            {
                speedPointVisualWidth = 1.4d;
            }

            Margin = new Thickness(10, 0, 5, 0);
        }

        /// <summary>
        /// Changing this after construction does not rebuild VisualSpeedPoints, but OnMouseMove,
        /// SnapRecordStart and the final truncation in SetSelectedTimePoint read it directly.
        /// </summary>
        public SpeedDataRange SpeedDataRangeVal { get; set; }

        /// <summary>
        /// Set by GetSpeedPoints, possibly replaced by AdjustSpeedRecords, and indexed later by the
        /// trace helpers and OnMouseMove.
        /// </summary>
        public IEnumerable<ISpeedRecord> SpeedRecords { get; private set; }
        public IEnumerable<ISpeedRecord> DaySpeedRecords { get; private set; }
        /// <summary>
        /// Set by a left click on a line; outside the five-minute view it is cut to a whole minute.
        /// </summary>
        public DateTime SelectedTimePoint { get; private set; }

        /// <summary>
        /// Rebuilds every line visual on each render pass; each point becomes a vertical line
        /// rising from y = 171, so a point (30, 40) draws from (30, 171) to (30, 131).
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            Children.Clear();

            foreach (Point speedPoint in VisualSpeedPoints)
            {
                var start = new Point(speedPoint.X, 171);
                var end = new Point(speedPoint.X, 171 - speedPoint.Y);

                Children.Add(CreateDrawingVisualLine(Brushes.Black, start, end));
            }

            // the last child is the five-minute graph's mouse line, drawn by OnMouseMove
            Children.Add(null);

            base.OnRender(drawingContext);
        }

        /// <summary>
        /// Fetches the records for the selected window and turns them into graph points; in design
        /// mode it returns an empty list without touching the data provider. Five-minute data gives
        /// three points per second, hour data three points per five values, and day data three to
        /// five points per five records through GetBatchSpeedPoints.
        /// </summary>
        private IList<Point> GetSpeedPoints()
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                IList<Point> speedPoints = new List<Point>();

                var provider = IoC.Get<ISpeedViewerDataProvider>();

                // The window starts at viewerHost.StartDate and is one day long unless the switch
                // below narrows it; a range outside the three cases keeps the day length.
                DateTime endDate = viewerHost.StartDate.AddDays(1);

                switch (SpeedDataRangeVal)
                {
                    case SpeedDataRange.Day:
                        endDate = viewerHost.StartDate.AddDays(1);
                        break;
                    case SpeedDataRange.Hour:
                        endDate = viewerHost.StartDate.AddHours(1);
                        break;
                    case SpeedDataRange.FiveMins:
                        endDate = viewerHost.StartDate.AddMinutes(5);
                        break;
                }

                SpeedRecords = provider.GetSpeedRecords(viewerHost.EntityId, viewerHost.StartDate, endDate);

                // An empty result returns the empty list, which makes the constructor report no
                // data.
                if (!SpeedRecords.Any())
                {
                    return speedPoints;
                }

                // When the first five-minute record does not start on a whole minute, the records
                // are rebuilt so each starts at second 0; an empty rebuild leaves the loop below
                // with nothing to do.
                if ((SpeedDataRangeVal == SpeedDataRange.FiveMins) &&
                    (SpeedRecords.First().SpeedDateTime.Second != 0))
                {
                    SpeedRecords = AdjustSpeedRecords(provider, endDate);
                }

                // Step of the inner loop over a record's values: 60 for the day range, so each
                // pass covers a 60-value window, and 1 otherwise, so every value is visited.
                var fiveMinAdjust = 1;

                double xRecordStart = 0;

                double speedPointValue1 = 0;

                switch (SpeedDataRangeVal)
                {
                    case SpeedDataRange.Day:
                        fiveMinAdjust = 60;
                        break;
                    case SpeedDataRange.Hour:
                        fiveMinAdjust = 1;
                        break;
                    case SpeedDataRange.FiveMins:
                        fiveMinAdjust = 1;
                        break;
                }

                var iRec = 0;

                // Holds one five-value batch for GetBatchSpeedPoints: five per-record maxima in
                // the day range, or five consecutive values in the hour range.
                var speedPointValues = new double[5];

                var fiveMinCount = 0;

                var dayAdjust = 0;
                var dayAdjust2 = 0;

                foreach (var sr in SpeedRecords)
                {
                    if (SpeedDataRangeVal != SpeedDataRange.Day)
                    {
                        if (iRec == 0)
                        {
                            dayAdjust = 60 - sr.SpeedDateTime.Second;
                            dayAdjust = dayAdjust == 0 ? 60 : 0;
                            dayAdjust2 = dayAdjust;
                        }
                        else
                        {
                            dayAdjust = 0;
                        }
                    }

                    switch (SpeedDataRangeVal)
                    {
                        case SpeedDataRange.Day:

                            // A full day batch is drawn when the sixth record arrives, so iRec
                            // points one past the batch and its five records sit at iRec - 5 to
                            // iRec - 1, the offsets GetBatchSpeedPoints and its helpers index by.
                            if (fiveMinCount == 5)
                            {
                                GetBatchSpeedPoints(ref xRecordStart, iRec, ref speedPointValues, ref speedPoints);
                                fiveMinCount = 0;
                            }
                            break;
                        case SpeedDataRange.Hour:
                            // A batch can straddle two records; when values from the previous
                            // record are still pending, the first batch is timed from that record,
                            // and each further batch in this record adds five seconds per
                            // completed batch.
                            DateTime? hourBatchStartDate = fiveMinCount > 0
                                ? SpeedRecords.ElementAt(iRec - 1).SpeedDateTime
                                : sr.SpeedDateTime;

                            var hourBatchBlockCount = 0;
                            foreach (int speedPoint in sr.SpeedPointValues)
                            {
                                // Every value fills the next slot; at five values the batch is
                                // drawn and counting restarts, so values left over at the end of a
                                // record carry into the next one.
                                speedPointValues[fiveMinCount] = speedPoint + DataViewerConfiguration.SpeedGraphHeightAdjust;

                                fiveMinCount++;

                                if (fiveMinCount == 5)
                                {
                                    GetBatchSpeedPoints(ref xRecordStart, iRec, ref speedPointValues, ref speedPoints, hourBatchStartDate.Value.AddSeconds(5 * hourBatchBlockCount));
                                    fiveMinCount = 0;
                                    hourBatchBlockCount++;
                                }
                            }
                            break;
                        case SpeedDataRange.FiveMins:
                            // The five-minute x position starts at 1, so the first second's three
                            // points land at x = 0, 1 and 2.
                            if (Math.Abs(speedPointValue1) < double.Epsilon)
                            {
                                speedPointValue1 = 1.0d;
                            }
                            break;
                    }

                    double gapOffset = 0.0d;

                    var rangeSize = sr.SpeedPointValues.Count - (iRec == SpeedRecords.Count() ? (60 - dayAdjust2) : 0);

                    for (var i = dayAdjust; i < rangeSize; i += (fiveMinAdjust))
                    {
                        switch (SpeedDataRangeVal)
                        {
                            case SpeedDataRange.FiveMins:

                                double speedPoint1;
                                double speedPoint2;

                                // The left and right heights are integer midpoints with the
                                // neighbouring seconds of the same record, for example (7 + 10) /
                                // 2 = 8; the first and last values of a record pair with
                                // themselves, so record boundaries are not smoothed.
                                if (i == 0)
                                {
                                    speedPoint1 = (sr.SpeedPointValues[0] + sr.SpeedPointValues[0]) / 2;
                                }
                                else
                                {
                                    speedPoint1 = (sr.SpeedPointValues[i - 1] + sr.SpeedPointValues[i]) / 2;
                                }

                                if ((i + 1) == sr.SpeedPointValues.Count)
                                {
                                    speedPoint2 = (sr.SpeedPointValues[i] + sr.SpeedPointValues[sr.SpeedPointValues.Count - 1]) / 2;
                                }
                                else
                                {
                                    speedPoint2 = (sr.SpeedPointValues[i] + sr.SpeedPointValues[i + 1]) / 2;
                                }

                                // Each second takes three consecutive pixel columns, so second k
                                // of the window, counted across records, sits at x = 3k, 3k + 1
                                // and 3k + 2, and a point's list index equals its x; OnMouseMove
                                // depends on both.
                                speedPoints.Add(new Point(speedPointValue1 - 1.0d + (gapOffset), speedPoint1 + DataViewerConfiguration.SpeedGraphHeightAdjust));
                                speedPoints.Add(new Point(speedPointValue1 + (gapOffset), sr.SpeedPointValues[i] + DataViewerConfiguration.SpeedGraphHeightAdjust));
                                speedPoints.Add(new Point(speedPointValue1 + 1.0d + (gapOffset), speedPoint2 + DataViewerConfiguration.SpeedGraphHeightAdjust));

                                speedPointValue1 += 3.0d;

                                break;
                            case SpeedDataRange.Day:

                                // For the day range this keeps the values whose IndexOf position
                                // lies from i to i + 59 and stores their maximum as this record's
                                // batch entry; a record longer than 60 values overwrites the same
                                // entry with its later window.
                                var maxSpeedRange = sr.SpeedPointValues.Where(p => (sr.SpeedPointValues.IndexOf(p) >= i) && (sr.SpeedPointValues.IndexOf(p) < (i + fiveMinAdjust)));

                                speedPointValues[fiveMinCount] = maxSpeedRange.Max() + DataViewerConfiguration.SpeedGraphHeightAdjust;

                                break;
                        }
                    }

                    // In the day range each record advances the batch by exactly one slot,
                    // whatever its length.
                    if (SpeedDataRangeVal == SpeedDataRange.Day)
                    {
                        fiveMinCount++;
                    }

                    iRec++;
                }

                // The day graph draws a batch when the next one starts, so the last batch is drawn here.
                if (SpeedDataRangeVal == SpeedDataRange.Day && fiveMinCount == 5)
                {
                    GetBatchSpeedPoints(ref xRecordStart, iRec, ref speedPointValues, ref speedPoints);
                }

                // Day records that do not complete a final batch of five, and hour values short of
                // a batch, add no points.
                return speedPoints;
            }

            return new List<Point>();
        }

        /// <summary>
        /// Rebuilds the five-minute records on whole-minute boundaries. It fetches one extra minute
        /// on each side, joins all their values into one flat list and cuts it into 60-value
        /// records starting at 60 - startSecond; with a first record at second 20, the first
        /// rebuilt record takes flat positions 40 to 99 and the next 100 to 159. The flat list must
        /// hold enough values or the indexer throws; an empty fetch returns an empty list.
        /// </summary>
        private IEnumerable<ISpeedRecord> AdjustSpeedRecords(ISpeedViewerDataProvider provider, DateTime endDate)
        {
            var specialSpeedRecords = new List<ISpeedRecord>();

            var speedRecordsAdjust = provider.GetSpeedRecords(viewerHost.EntityId, viewerHost.StartDate.AddMinutes(-1), endDate.AddMinutes(1)).ToList();

            if (speedRecordsAdjust.Any())
            {
                var startSecond = SpeedRecords.First().SpeedDateTime.Second;

                List<int> recordData = new List<int>();

                foreach (var sr in speedRecordsAdjust)
                {
                    recordData.AddRange(sr.SpeedPointValues);
                }

                var lastBlock = 60 - startSecond;

                foreach (var sr in SpeedRecords)
                {
                    // The new timestamp keeps the record's minute and drops its seconds.
                    var startStamp = new DateTime(sr.SpeedDateTime.Year, sr.SpeedDateTime.Month, sr.SpeedDateTime.Day, sr.SpeedDateTime.Hour, sr.SpeedDateTime.Minute, 0);

                    var valueList = new StringBuilder();

                    for (var i = 0; i < 60; i++)
                    {
                        // Values are written as two-digit comma-separated text, 5 becoming 05, and
                        // the trailing comma is removed before the SpeedRecord is built from the
                        // string.
                        valueList.AppendFormat("{0},", recordData[lastBlock].ToString().PadLeft(2, '0'));
                        lastBlock++;
                    }

                    var specialOne = new SpeedRecord(startStamp, valueList.ToString().Remove(valueList.Length - 1, 1));

                    specialSpeedRecords.Add(specialOne);
                }
            }

            return specialSpeedRecords;
        }

        /// <summary>
        /// Turns one five-value batch into three to five points and leaves xRecordStart at the last
        /// x used. Records one minute apart share pixels: such a pair merges into one point at the
        /// higher value, and a middle record goes one pixel to the right; records further apart are
        /// each placed by their own time through SnapRecordStart. The hour range always takes the
        /// merged path, giving points at x, x + 1 and x + 2.
        /// </summary>
        private void GetBatchSpeedPoints(ref double xRecordStart, int iRec, ref double[] calcSpeedPoints,
                                         ref IList<Point> speedPoints, DateTime? hourBatchStartDate = null)
        {
            // Detailed tracing runs only when the hidden setting DebugTraceLevelOn is 1; the value
            // must be an integer string or int.Parse throws.
            var debugLevel = int.Parse(AppConfiguration.HiddenSettings["DebugTraceLevelOn"]);

            DateTime? startDate = hourBatchStartDate;

            // Holds 0 throughout this method, so the hour offset added below and in
            // SnapRecordStart is zero.
            var xRecordStartAdj = 0.0d;

            if (debugLevel == 1)
            {
                if (SpeedDataRangeVal == SpeedDataRange.Day)
                {
                    TraceSpeedBatch(calcSpeedPoints, iRec);
                }
            }

            double xRecordStartDiag = 0;
            double xRecordStartCalc = 0;

            if (SpeedDataRangeVal == SpeedDataRange.Hour)
            {
                xRecordStart = (xRecordStart + xRecordStartAdj);
            }

            // The || short-circuits for the hour range, so DetermineRectCalcFromElement, which
            // indexes back from iRec, runs only for the day range; a result of 1 means the first
            // two records are one minute apart after rounding.
            if ((SpeedDataRangeVal == SpeedDataRange.Hour) ||
                (Math.Abs(DetermineRectCalcFromElement(iRec, 4, 5) - 1) < double.Epsilon))
            {
                // The hour range always passes a batch start time; the day range falls back to the
                // batch's first record. x is the offset in minutes (day) or seconds (hour) divided
                // by DataViewerConfiguration.DayMinsOrHourSecsPerPixel and rounded half away from
                // zero; with a ratio of 5, a day batch starting 23 minutes in gives 4.6, so x = 5.
                var totalMinsFromStart2 = (startDate ?? SpeedRecords.ElementAt(iRec - 5).SpeedDateTime) - viewerHost.StartDate;

                xRecordStart = Math.Round((SpeedDataRangeVal == SpeedDataRange.Day ? totalMinsFromStart2.TotalMinutes : totalMinsFromStart2.TotalSeconds) / DataViewerConfiguration.DayMinsOrHourSecsPerPixel, 0, MidpointRounding.AwayFromZero);

                if (SpeedDataRangeVal == SpeedDataRange.Hour)
                {
                    xRecordStart = xRecordStart + xRecordStartAdj;
                }

                // Merged pair: one point at the higher of the first two values.
                speedPoints.Add(new Point(xRecordStart, Math.Max(calcSpeedPoints[0], calcSpeedPoints[1])));

                if (debugLevel == 1 && SpeedDataRangeVal == SpeedDataRange.Day)
                {
                    TraceConcurrentElements(calcSpeedPoints, iRec, speedPoints, xRecordStart, 5, 4);
                }
            }
            else
            {
                // Separate pair: each of the first two records is placed by its own time, stepping
                // one pixel right instead of landing on the previous x.
                xRecordStartCalc = DetermineRectCalcFromTotal(iRec, 5);

                xRecordStart = SnapRecordStart(xRecordStartCalc, xRecordStart, xRecordStartAdj);

                speedPoints.Add(new Point(xRecordStart, calcSpeedPoints[0]));

                xRecordStartDiag = xRecordStart;

                xRecordStartCalc = DetermineRectCalcFromTotal(iRec, 4);

                xRecordStart = SnapRecordStart(xRecordStartCalc, xRecordStart, xRecordStartAdj);

                speedPoints.Add(new Point(xRecordStart, calcSpeedPoints[1]));

                if (debugLevel == 1)
                {
                    TraceNonConcurrentElements(calcSpeedPoints, iRec, xRecordStartDiag, xRecordStart, 5, 4);
                }
            }

            // The middle value goes one pixel right of the previous point when records three and
            // two are a minute apart, otherwise at its own time.
            if ((SpeedDataRangeVal == SpeedDataRange.Hour) ||
                (Math.Abs(DetermineRectCalcFromElement(iRec, 3, 4) - 1) < double.Epsilon))
            {
                xRecordStart = xRecordStart + 1;

                speedPoints.Add(new Point(xRecordStart, calcSpeedPoints[2]));
            }
            else
            {
                xRecordStartCalc = DetermineRectCalcFromTotal(iRec, 3);

                xRecordStart = SnapRecordStart(xRecordStartCalc, xRecordStart, xRecordStartAdj);

                speedPoints.Add(new Point(xRecordStart, calcSpeedPoints[2]));
            }

            if (debugLevel == 1 && SpeedDataRangeVal == SpeedDataRange.Day)
            {
                TraceMiddleElement(calcSpeedPoints, iRec, xRecordStart);
            }

            // This step only moves x for the fourth record; its point is added together with the
            // fifth below.
            if ((SpeedDataRangeVal == SpeedDataRange.Hour) ||
                (Math.Abs(DetermineRectCalcFromElement(iRec, 2, 3) - 1) < double.Epsilon))
            {
                xRecordStart = xRecordStart + 1;
            }
            else
            {
                xRecordStartCalc = DetermineRectCalcFromTotal(iRec, 2);

                xRecordStart = SnapRecordStart(xRecordStartCalc, xRecordStart, xRecordStartAdj);
            }

            // Records four and five, at iRec - 2 and iRec - 1, merge into one point at the higher
            // value when a minute apart; otherwise the fourth is drawn at the current x and the
            // fifth at its own time.
            if ((SpeedDataRangeVal == SpeedDataRange.Hour) ||
                (Math.Abs(DetermineRectCalcFromElement(iRec, 1, 2) - 1) < double.Epsilon))
            {
                speedPoints.Add(new Point(xRecordStart, Math.Max(calcSpeedPoints[3], calcSpeedPoints[4])));

                if (debugLevel == 1 && SpeedDataRangeVal == SpeedDataRange.Day)
                {
                    TraceConcurrentElements(calcSpeedPoints, iRec, speedPoints, xRecordStart, 2, 1);
                }

            }
            else
            {
                speedPoints.Add(new Point(xRecordStart, calcSpeedPoints[3]));

                xRecordStartDiag = xRecordStart;

                xRecordStartCalc = DetermineRectCalcFromTotal(iRec, 1);

                xRecordStart = SnapRecordStart(xRecordStartCalc, xRecordStart, xRecordStartAdj);

                speedPoints.Add(new Point(xRecordStart, calcSpeedPoints[4]));

                if (debugLevel == 1)
                {
                    TraceNonConcurrentElements(calcSpeedPoints, iRec, xRecordStartDiag, xRecordStart, 2, 1);
                }
            }

            DebugTrace.WriteLine("METHOD EXIT: GetBatchSpeedPoints() -----------------------------------------------.", false, 9999);
        }

        /// <summary>
        /// Chooses a pixel offset from the range: 12 for the day range, 0 for the five-minute
        /// range, and for the hour range one picked from the minutes component of the batch start's
        /// offset from viewerHost.StartDate, so a batch 37 minutes in gives 7.
        /// </summary>
        private double SetXRecordStartAdjFromSpeedDataRange(DateTime? hourBatchStartDate)
        {
            var xRecordStartAdj = 0.0d;

            switch (SpeedDataRangeVal)
            {
                case SpeedDataRange.Day:
                    xRecordStartAdj = 12;
                    break;
                case SpeedDataRange.Hour:
                    // A null start uses DateTime.MinValue, which gives a negative span and so the
                    // offset 9; TimeSpan.Minutes is the 0 to 59 minute component, so an offset of
                    // 75 minutes counts as 15 and gives 8.
                    var timeDifference = new TimeSpan((hourBatchStartDate ?? DateTime.MinValue).Ticks - viewerHost.StartDate.Ticks);

                    if ((timeDifference.Minutes >= 15) && (timeDifference.Minutes < 30))
                    {
                        xRecordStartAdj = 8;
                    }
                    else if ((timeDifference.Minutes >= 30) && (timeDifference.Minutes < 45))
                    {
                        xRecordStartAdj = 7;
                    }
                    else if ((timeDifference.Minutes >= 45) && (timeDifference.Minutes <= 60))
                    {
                        xRecordStartAdj = 6;
                    }
                    else
                    {
                        xRecordStartAdj = 9;
                    }
                    break;
            }

            return xRecordStartAdj;
        }

        /// <summary>
        /// Returns the x column for the record elementIndex places before currentIndex: its minutes
        /// after viewerHost.StartDate divided by DataViewerConfiguration.DayMinsOrHourSecsPerPixel,
        /// rounded half away from zero. currentIndex must be at least elementIndex or ElementAt
        /// throws.
        /// </summary>
        private double DetermineRectCalcFromTotal(int currentIndex, int elementIndex)
        {
            var sR = SpeedRecords.ElementAt(currentIndex - elementIndex);

            return Math.Round(TimeSpan.FromTicks(sR.SpeedDateTime.Ticks - viewerHost.StartDate.Ticks).TotalMinutes / DataViewerConfiguration.DayMinsOrHourSecsPerPixel, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Returns the rounded minutes from the record secondElement places back to the one
        /// firstElement places back; callers treat exactly 1 as neighbouring. A 90-second gap
        /// rounds 1.5 to 2, while a 30-second gap rounds 0.5 up to 1.
        /// </summary>
        private double DetermineRectCalcFromElement(int currentIndex, int firstElement, int secondElement)
        {
            var sR0 = SpeedRecords.ElementAt(currentIndex - firstElement);
            var sR1 = SpeedRecords.ElementAt(currentIndex - secondElement);

            return Math.Round(TimeSpan.FromTicks(sR0.SpeedDateTime.Ticks - sR1.SpeedDateTime.Ticks).TotalMinutes, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Maps record offsets to batch slots with 5 - offset, so offsets 5 and 4 are slots 0 and
        /// 1, printed as 1 and 2, and tells which of the two supplied the merged point by comparing
        /// the last point's height.
        /// </summary>
        private void TraceConcurrentElements(double[] calcSpeedPoints, int currentIndex, IList<Point> speedPoints, double xRecordStart, int firstElement, int secondElement)
        {
            string msg;

            int se = 5 - firstElement;
            int fe = 5 - secondElement;

            DebugTrace.WriteLine(string.Format("Speed Records ({0})+({1}) are concurrent.", se + 1, fe + 1), true, 9999);
            DebugTrace.WriteLine(string.Format("MAX speed points (1)={0} / (2)={1}", calcSpeedPoints[se], calcSpeedPoints[fe]), true, 9999);

            if (Math.Abs(speedPoints[speedPoints.Count - 1].Y - calcSpeedPoints[se]) < double.Epsilon)
            {
                msg = string.Format("{0} ({1}) Time = {2} Speed = {3}", xRecordStart, se + 1, SpeedRecords.ElementAt((currentIndex - firstElement)).SpeedDateTime, calcSpeedPoints[se]);

            }
            else
            {
                msg = string.Format("{0} ({1}) Time = {2} Speed = {3}", xRecordStart, fe + 1, SpeedRecords.ElementAt((currentIndex - secondElement)).SpeedDateTime, calcSpeedPoints[fe]);
            }

            DebugTrace.WriteLine("Speed point added at X=" + msg, true, 9999);
        }

        /// <summary>
        /// Uses the same slot mapping as TraceConcurrentElements and logs both separately placed
        /// points with their x positions and record times.
        /// </summary>
        private void TraceNonConcurrentElements(double[] calcSpeedPoints, int currentIndex, double xRecordStartDiag, double xRecordStart, int firstElement, int secondElement)
        {
            var se = 5 - firstElement;
            var fe = 5 - secondElement;

            DebugTrace.WriteLine(string.Format("Speed Records ({0})+({1}) are NOT concurrent.", se + 1, fe + 1), true, 9999);
            DebugTrace.WriteLine(string.Format("Speed point added at X = {0} ({1}) Time = {2} Speed = {3}", xRecordStartDiag, se + 1, SpeedRecords.ElementAt((currentIndex - firstElement)).SpeedDateTime, calcSpeedPoints[se]), true, 9999);
            DebugTrace.WriteLine(string.Format("Speed point added at X = {0} ({1}) Time = {2} Speed = {3}", xRecordStart, fe + 1, SpeedRecords.ElementAt((currentIndex - secondElement)).SpeedDateTime, calcSpeedPoints[fe]), true, 9999);
        }

        private void TraceMiddleElement(double[] calcSpeedPoints, int iRec, double xRecordStart)
        {
            DebugTrace.WriteLine("Speed Record (3), middle of batch of 5.", true, 9999);
            DebugTrace.WriteLine("Speed point added at X=" + xRecordStart + " (3) Time=" + SpeedRecords.ElementAt((iRec - 3)).SpeedDateTime + " Speed=" + calcSpeedPoints[2], true, 9999);
        }

        /// <summary>
        /// Logs the five records of the batch ending just before currentIndex, each with its batch
        /// value.
        /// </summary>
        private void TraceSpeedBatch(double[] calcSpeedPoints, int currentIndex)
        {
            DebugTrace.WriteLine("METHOD ENTERED: GetBatchSpeedPoints() -----------------------------------------------.", false, 9999);

            DebugTrace.WriteLine("SpeedRecordBatch:", false, 9999);
            DebugTrace.WriteLine("(1) Time=" + SpeedRecords.ElementAt((currentIndex - 5)).SpeedDateTime + " Speed=" + calcSpeedPoints[0], false, 9999);
            DebugTrace.WriteLine("(2) Time=" + SpeedRecords.ElementAt((currentIndex - 4)).SpeedDateTime + " Speed=" + calcSpeedPoints[1], false, 9999);
            DebugTrace.WriteLine("(3) Time=" + SpeedRecords.ElementAt((currentIndex - 3)).SpeedDateTime + " Speed=" + calcSpeedPoints[2], false, 9999);
            DebugTrace.WriteLine("(4) Time=" + SpeedRecords.ElementAt((currentIndex - 2)).SpeedDateTime + " Speed=" + calcSpeedPoints[3], false, 9999);
            DebugTrace.WriteLine("(5) Time=" + SpeedRecords.ElementAt((currentIndex - 1)).SpeedDateTime + " Speed=" + calcSpeedPoints[4], false, 9999);
        }

        /// <summary>
        /// Keeps points from sharing a column: when the computed x equals the current x the point
        /// moves one pixel right, otherwise it jumps to the computed x, which can lie left of the
        /// current one. For a current x of 10, computed 10 gives 11 and computed 14 gives 14. In
        /// the hour range the offset is added first.
        /// </summary>
        private double SnapRecordStart(double xRecordStartCalc, double xRecordStart, double xRecordStartAdj)
        {
            if (SpeedDataRangeVal == SpeedDataRange.Hour)
            {
                xRecordStartCalc += xRecordStartAdj;
            }

            if (Math.Abs(xRecordStartCalc - xRecordStart) < double.Epsilon)
            {
                xRecordStart += 1;
            }
            else
            {
                xRecordStart = xRecordStartCalc;
            }

            return xRecordStart;
        }

        /// <summary>
        /// Builds one line visual whose pen width is 1 times RenderUtils.GetPpiFactor for the
        /// viewer, drawn with the given brush.
        /// </summary>
        private XDrawingVisual CreateDrawingVisualLine(Brush lineBrush, Point xPoint, Point yPoint, double penWidthOverride = 0.0d)
        {
            XDrawingVisual visual = new XDrawingVisual();

            penWidthOverride = RenderUtils.GetPpiFactor(speedViewer);

            // The drawing is committed to the visual only when the context is closed, so Close
            // must run before the visual is returned.
            DrawingContext drawingContext = visual.RenderOpen();

            drawingContext.DrawLine(new Pen(lineBrush, 1.0d * penWidthOverride), xPoint, yPoint);

            drawingContext.Close();

            return visual;
        }

        /// <summary>
        /// Five-minute view only: puts the red cursor line in the reserved last child and fills the
        /// SelectedDateTime and SelectedSpeed boxes of the viewer's template. It writes to the last
        /// slot of Children, so OnRender must have run first.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (SpeedDataRangeVal == SpeedDataRange.FiveMins)
            {
                var mousePointLog = e.GetPosition(this);

                var start = new Point(mousePointLog.X, 171);

                // The old cursor line is removed first, so moving outside the drawn range leaves
                // no line behind.
                Children[Children.Count - 1] = null;

                // Because a point's index equals its x in this view, the whole-pixel x picks the
                // point under the cursor, and the line reaches that point's height.
                if ((mousePointLog.X - double.Epsilon > 0) && ((int)mousePointLog.X <= VisualSpeedPoints.Count - 1))
                {
                    var index = (int)mousePointLog.X;

                    index = index < 0 ? 0 : index;

                    Children[Children.Count - 1] = CreateDrawingVisualLine(Brushes.Red, start, new Point(mousePointLog.X, 171 - VisualSpeedPoints[index].Y), 2.0d);

                    // The template must contain TextBox elements with these names; the casts
                    // assume that type.
                    var seletedDateTimeTextBox = (TextBox) speedViewer.Template.FindName("SelectedDateTime", speedViewer);
                    var selectedSpeedTextBox = (TextBox) speedViewer.Template.FindName("SelectedSpeed", speedViewer);

                    var speedViewerStart = speedViewer.StartTime;

                    // Asks the provider for the minute before the viewer start on every move
                    // inside the drawn range.
                    var preceedingSpeedRecord = _speedViewerDataProvider.GetSpeedRecords(viewerHost.EntityId,
                            speedViewerStart.AddMinutes(-1),
                            speedViewerStart);

                    if (preceedingSpeedRecord.Any())
                    {
                        _preceedingMinute = preceedingSpeedRecord.First();
                    }

                    // Three pixels per second, matching GetSpeedPoints: x = 200 gives second 66,
                    // which is minute 1, second 6 of the window, and the time box shows the start
                    // plus 66 seconds.
                    var postSecond = (int) mousePointLog.X / 3;

                    var minElement = postSecond / 60;
                    var secElement = postSecond % 60;

                    var secCheck = secElement;

                    var speedPoint = 0;

                    if (secCheck >= 60)
                    {
                        minElement++;
                        secCheck -= 60;
                    }

                    // The speed shown is the raw record value, without the height adjustment used
                    // for drawing; SpeedRecords must hold a record at minElement.
                    if (secCheck >= 0)
                    {
                        speedPoint = SpeedRecords.ElementAt(minElement).SpeedPointValues[secCheck];
                    }
                    else if (secCheck < 0)
                    {
                        var secAdjustedCheck = 60 + secCheck;

                        if (minElement > 0)
                        {
                            speedPoint = SpeedRecords.ElementAt(minElement - 1).SpeedPointValues[secAdjustedCheck];
                        }
                        else
                        {
                            if ((_preceedingMinute != null) &&
                                (minElement == 0))
                            {
                                speedPoint = _preceedingMinute.SpeedPointValues[secAdjustedCheck];
                            }
                            else
                            {
                                speedPoint = -1;
                            }
                        }
                    }

                    // The time uses the long time format of the current culture, while the speed
                    // uses the invariant culture.
                    seletedDateTimeTextBox.Text = speedViewerStart.AddSeconds(postSecond).ToLongTimeString();

                    selectedSpeedTextBox.Text = speedPoint.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Hit-tests the children in order, skipping the empty cursor slot, and selects the time of
        /// the first line hit; a click that hits no line changes nothing.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            var mousePointLog = e.GetPosition(this);

            HitTestResult hitTestResult = null;

            foreach (XDrawingVisual visual in Children.Cast<XDrawingVisual>())
            {
                if (visual == null)
                {
                    continue;
                }

                hitTestResult = visual.HitTest(mousePointLog);

                if (hitTestResult != null)
                {
                    break;
                }
            }

            if (hitTestResult != null)
            {
                SetSelectedTimePoint((XDrawingVisual)hitTestResult.VisualHit);
            }
        }

        /// <summary>
        /// Converts the hit line's left bound back to a time, reading the range from
        /// speedViewer.SpeedViewerTypeInstance rather than SpeedDataRangeVal. Day: subtract 12
        /// pixels, the same offset SetXRecordStartAdjFromSpeedDataRange gives the day range, scale
        /// by DataViewerConfiguration.DayMinsOrHourSecsPerPixel as minutes and floor. Hour: add 3
        /// pixels, scale as seconds, floor, and divide by 60 to get minutes.
        /// </summary>
        private void SetSelectedTimePoint(XDrawingVisual graphRect)
        {
            double xAdj = 0;
            switch (speedViewer.SpeedViewerTypeInstance.SpeedDataRange)
            {
                case SpeedDataRange.Day:
                    xAdj = 12;
                    SelectedTimePoint = speedViewer.StartTime.AddMinutes(Math.Floor((graphRect.Drawing.Bounds.Left - xAdj) * DataViewerConfiguration.DayMinsOrHourSecsPerPixel));
                    break;
                case SpeedDataRange.Hour:
                    {
                        xAdj = 3;

                        SelectedTimePoint = speedViewer.StartTime.AddMinutes(Math.Floor((graphRect.Drawing.Bounds.Left + xAdj) * DataViewerConfiguration.DayMinsOrHourSecsPerPixel) / 60);
                        break;
                    }
                // Uses the middle of the line's bounds, which for a vertical line is its x, so x =
                // 200 gives 200 / 3 = 66.7, floored to 66 seconds.
                case SpeedDataRange.FiveMins:
                    {
                        // three pixels a second, as in OnMouseMove
                        SelectedTimePoint = speedViewer.StartTime.AddSeconds(Math.Floor((graphRect.Drawing.Bounds.Left + graphRect.Drawing.Bounds.Right) / 2 / 3));
                        break;
                    }
            }

            // Outside the five-minute view the result is cut to a whole minute; this check reads
            // SpeedDataRangeVal, not the viewer's range used above.
            if (SpeedDataRangeVal != SpeedDataRange.FiveMins)
            {
                SelectedTimePoint = new DateTime(SelectedTimePoint.Year, SelectedTimePoint.Month, SelectedTimePoint.Day, SelectedTimePoint.Hour, SelectedTimePoint.Minute, 0);
            }
        }

        #region Overrides

        /// <summary>
        /// WPF walks the visual tree through these two overrides, so every entry of Children, the
        /// reserved slot included, counts as a child.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return Children.Count;
            }
        }

        /// <summary>
        /// An index outside 0 to Children.Count - 1 throws ArgumentOutOfRangeException.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            if ((index < 0) || (index >= Children.Count))
            {
                throw new ArgumentOutOfRangeException();
            }

            return Children[index];
        }

        #endregion
    }
}
