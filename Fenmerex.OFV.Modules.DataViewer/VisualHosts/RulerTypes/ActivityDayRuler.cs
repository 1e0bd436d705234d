/*
 * Draws a day-long time ruler by appending one vertical tick per five minutes to a
 * RulerVisualHost's Children. Each hour spans 36 units (12 ticks, 3 apart), multiplied by
 * DataViewerConfiguration.ChartZoomFactor when the host is zoomed, and tick height marks hour,
 * half hour, quarter hour or five minutes. A start time shifts the ticks so the ruler begins at
 * that minute; the one-argument overload starts on the hour.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Modules.DataViewer.Utils;
using Fenmerex.OFV.Modules.DataViewer.VisualHosts.Interfaces;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHosts.RulerTypes
{
    public class ActivityDayRuler : IActivityTimeRulerType
    {
        /// <summary>
        /// Tick heights in units; hour is also the height of the closing line.
        /// </summary>
        private readonly double hour = 14;
        private readonly double halfHour = 11;
        private readonly double qtrHour = 7;
        private readonly double fiveMin = 4;

        private readonly int glyphGroupCount = 1;
        public int GlyphGroupCount { get { return glyphGroupCount; } }

        private RulerVisualHost<ActivityDayRuler> ruler;

        public void DrawRuler(object rulerHost)
        {
            DrawRuler(rulerHost, DateTime.MinValue);
        }

        public void DrawRuler(object rulerHost, DateTime startDateTime, bool reduceCalibrationLines = false)
        {
            ruler = (RulerVisualHost<ActivityDayRuler>) rulerHost;
            VisualCollection children = ruler.Children;
	        int startMinute = 0;
            int startLine = 0;
            int loopTop = 11;
            double calibration = 0;

            bool isPartHrZoom = false;
            // DateTime.MinValue means no start time. Otherwise startLine is the five-minute tick
            // the first hour begins at, by integer division.
            if (startDateTime > DateTime.MinValue)
            {
                startMinute = startDateTime.Minute;
                startLine = startMinute/5;
                if (ruler.IsZoomed)
                {
                    loopTop = startLine;
                }

                // A start off the hour adds a 25th, partial hour so a full day is still covered.
                if (startMinute != 0)
                {
                    isPartHrZoom = true;
                }
            }

            double offset = ruler.IsZoomed ? DataViewerConfiguration.ChartZoomFactor : 1;
            ruler.Width = Double.NaN;

            ruler.Height = 25;
            
            IList<double> xCursors = new List<double>();
            var hourCnt = 1;
            var hourLoopTop = 11;
            double cursorPt = 0;
            double xSpacing = 0;
            while (hourCnt <= (isPartHrZoom ? 25 : 24))
            {
                DebugTrace.WriteLine("isPartHrZoom=" + isPartHrZoom);
                DebugTrace.WriteLine("Ruler hr loop h=" + hourCnt);

                if (hourCnt > 1)
                {
                    startLine = 0;
                }

                // In the last hour ticks stop at loopTop: zoomed from 08:20, hour 1 draws ticks
                // 4–11, hours 2–24 draw 0–11 and hour 25 draws 0–4, ending at 08:20.
                if ((hourCnt == (isPartHrZoom ? 25 : 24)))
                {
                    if (isPartHrZoom ||
                        !ruler.IsZoomed)
                    {
                        hourLoopTop = loopTop;
                    }
                }

                // Later hours shift left by the start minute (3 units per five minutes). cursorPt
                // is recomputed each pass, so zoom is applied once; from 08:20 zoomed, 09:00 lands
                // at (36−12)×zoom = 24×zoom.
                if (hourCnt > 1)
                {
                    cursorPt = (startMinute/5.0)*3;
                }

                cursorPt = ruler.IsZoomed ? cursorPt*DataViewerConfiguration.ChartZoomFactor : cursorPt;

                xSpacing = (hourCnt - 1)*36;

                DebugTrace.WriteLine("startLine=" + startLine);
                DebugTrace.WriteLine("LoopTop=" + hourLoopTop);
                double startLinePt = startLine*3;

                xCursors.Clear();
                // Holds 12 − startLine positions indexed by line − startLine; subtracting
                // startLinePt puts the first drawn tick at the hour's left edge.
                for (double xspc = startLinePt; xspc <= 33; xspc = xspc + 3)
                {
                    xCursors.Add(((xSpacing + xspc) - startLinePt)*offset - cursorPt);
                }

                bool alreadyWrittenRuler = false;
                // With reduceCalibrationLines, five-minute ticks are skipped and the rest drawn
                // with a 2-unit pen; the skip flag clears after each tick.
                double reduceLineBy = reduceCalibrationLines ? 2 : 1;
                for (int line = startLine; line <= hourLoopTop; line++)
                {
                    if (line == 0)
                    {
                        calibration = hour;
                    }
                    else if (Array.IndexOf(new[] {1, 2, 4, 5, 7, 8, 10, 11}, line) != -1)
                    {
                        calibration = fiveMin;
                        if (reduceCalibrationLines)
                        {
                            alreadyWrittenRuler = true;
                        }
                    }
                    else if (Array.IndexOf(new[] {3, 9}, line) != -1)
                    {
                        calibration = qtrHour;
                    }
                    else if (line == 6)
                    {
                        calibration = halfHour;
                    }

                    if (!alreadyWrittenRuler)
                    {
                        AddRulerLine(children, xCursors[line - startLine], calibration, reduceLineBy);
                    }
                    alreadyWrittenRuler = false;
                }

                hourCnt++;
            }

            // Ticks stop at 11 (minute 55), so an on-the-hour ruler needs this closing line at 24
            // × 36 = 864 units times the zoom factor.
            if (!isPartHrZoom)
            {
                xSpacing = (hourCnt - 1)*36;
                DrawingVisual lastVert = ruler.CreateDrawingVisualLine(new Point(xSpacing*offset, 0), new Point(xSpacing*offset, hour), 1);
                children.Add(lastVert);
            }
        }

        private void AddRulerLine(VisualCollection children, double xSpacing, double yHeight, double penThickness = 1)
        {
            DrawingVisual dv = ruler.CreateDrawingVisualLine(new Point(xSpacing, 0), new Point(xSpacing, yHeight), penThickness);
            children.Add(dv);
        }
    }
}
