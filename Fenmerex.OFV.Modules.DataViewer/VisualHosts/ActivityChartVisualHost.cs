/*
 * The day chart: draws a day's activity blocks (activities, overlaps, 4.5-hour infringements)
 * and turns a click into a zoom request that ActivityDayViewerCollection.ProcessZoom carries out:
 * a click on an overlap asks for an overlap zoom, any other click on an unzoomed chart asks for a
 * 24-hour zoom from the clicked time, and a click on a zoomed chart asks to unzoom. On a zoomed
 * chart the hovered activity's details fill the day's ActivityZoomDetailPanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.CustomControls;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;
using Fenmerex.OFV.Modules.DataViewer.Utils;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHosts
{
    public class ActivityChartVisualHost : FrameworkElement
    {
        #region Fields

        private readonly DateTime _date;
        private readonly IList<IActivityBlock> _blocks;
        private readonly StackPanel _detailStackPanel;
        private readonly bool _isZoomed;
        private readonly VisualCollection _children;
        private int _highlighted = -1;

        #endregion

        #region Constructor

        public ActivityChartVisualHost(DateTime date, IList<IActivityBlock> blocks, StackPanel detailStackPanel,
                                       ActivityDayViewer parent, bool isZoomed = false)
        {
            _date = date;
            _blocks = blocks;
            _detailStackPanel = detailStackPanel;
            _isZoomed = isZoomed;
            ParentActivityDayViewer = parent;
            ZoomActivitiesStartDate = DateTime.MinValue;
            _children = new VisualCollection(this);

            Width = 24 * 60 / DataViewerConfiguration.DayMinsOrHourSecsPerPixel * (isZoomed ? DataViewerConfiguration.ChartZoomFactor : 1);
            Height = 50;
            Cursor = Cursors.Hand;

            for (int i = 0; i < blocks.Count; i++)
            {
                _children.Add(DrawBlock(blocks[i], blocks[i].Fill));
            }
        }

        #endregion

        #region Properties

        public ActivityDayViewer ParentActivityDayViewer { get; private set; }

        /// <summary>
        /// Start of the requested zoom (DateTime.MinValue until a zoom is requested).
        /// </summary>
        public DateTime ZoomActivitiesStartDate { get; private set; }

        /// <summary>
        /// End of the overlap to zoom.
        /// </summary>
        public DateTime ZoomOverlapEndDate { get; private set; }

        /// <summary>
        /// True when the last click asked for a 24-hour zoom.
        /// </summary>
        public bool DoZoom { get; private set; }

        /// <summary>
        /// True when the last click asked for an overlap zoom; ProcessZoom clears it.
        /// </summary>
        public bool DoOverlapZoom { get; set; }

        protected override int VisualChildrenCount
        {
            get { return _children.Count; }
        }

        #endregion

        #region Methods

        protected override Visual GetVisualChild(int index)
        {
            return _children[index];
        }

        /// <summary>
        /// Asks for a 24-hour zoom: of the whole day (wholeDay) or from the clicked point.
        /// </summary>
        public void ZoomChartFromSelection(object selection, bool wholeDay)
        {
            DoOverlapZoom = false;
            DoZoom = true;
            ZoomActivitiesStartDate = wholeDay || !(selection is Point) ? _date : TimeAt(((Point)selection).X);
        }

        public void ChartScrollViewer_MouseLeave(object sender, MouseEventArgs e)
        {
            Highlight(-1);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            Point point = e.GetPosition(this);
            int hit = HitBlock(point);

            if (hit > -1 && _blocks[hit].IsOverlap)
            {
                var overlaps = (ParentActivityDayViewer.ZoomActivitiesData ?? ParentActivityDayViewer.DayActivitiesData).Overlaps;
                Overlap overlap = overlaps[_blocks[hit].IndexOfActivity];
                DoZoom = false;
                DoOverlapZoom = true;
                ZoomActivitiesStartDate = overlap.StartTime;
                ZoomOverlapEndDate = overlap.EndTime;
            }
            else if (_isZoomed)
            {
                DoZoom = false;
                DoOverlapZoom = false;
            }
            else
            {
                ZoomChartFromSelection(point, false);
            }

            base.OnMouseLeftButtonUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_isZoomed)
            {
                return;
            }

            int hit = HitBlock(e.GetPosition(this));
            Highlight(hit);

            var detailPanel = _detailStackPanel.Children[0] as ActivityZoomDetailPanel;
            if (detailPanel == null)
            {
                return;
            }

            if (hit < 0 || _blocks[hit].IsOverlap || _blocks[hit].IsFourAndAHalfHour)
            {
                detailPanel.EndTime = new DateTime(1960, 1, 1);
                return;
            }

            CardActivity activity = ParentActivityDayViewer.GetActivityDetails(_blocks[hit].IndexOfActivity, true);
            detailPanel.StartTime = activity.StartTime;
            detailPanel.EndTime = activity.EndTime;
            detailPanel.Duration = Math.Round((activity.EndTime - activity.StartTime).TotalMinutes);
            detailPanel.EntityCardOrVrnNumber = ParentActivityDayViewer.IsVehicleActivityContextEntity ? activity.VRN : activity.DriverCardNumber;
            detailPanel.DriverName = ParentActivityDayViewer.IsVehicleActivityContextEntity ? string.Empty : (activity.DriverForenames + " " + activity.DriverSurname).Trim();
        }

        private DateTime TimeAt(double x)
        {
            return _date.AddMinutes(x / (_isZoomed ? DataViewerConfiguration.ChartZoomFactor : 1) * DataViewerConfiguration.DayMinsOrHourSecsPerPixel);
        }

        /// <summary>
        /// Index of the block under the point: overlaps and infringements (drawn on top) first.
        /// </summary>
        private int HitBlock(Point point)
        {
            var hits = Enumerable.Range(0, _blocks.Count)
                                 .Where(i => _blocks[i].Block.Left <= point.X && point.X <= _blocks[i].Block.Right &&
                                             _blocks[i].Block.Top <= point.Y && point.Y <= _blocks[i].Block.Bottom)
                                 .ToList();
            return hits.Count == 0 ? -1 : hits.Last();
        }

        private void Highlight(int index)
        {
            if (index == _highlighted)
            {
                return;
            }

            if (_highlighted > -1)
            {
                _children[_highlighted] = DrawBlock(_blocks[_highlighted], _blocks[_highlighted].Fill);
            }
            if (index > -1 && !_blocks[index].IsOverlap && !_blocks[index].IsFourAndAHalfHour && !_blocks[index].IsFerry)
            {
                _children[index] = DrawBlock(_blocks[index], _blocks[index].GetHighlightFill().Item1);
            }
            _highlighted = index;
        }

        private static DrawingVisual DrawBlock(IActivityBlock block, Brush fill)
        {
            var visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                dc.DrawRectangle(fill, new Pen(block.Line, 1), block.Block);
            }
            return visual;
        }

        #endregion
    }
}
