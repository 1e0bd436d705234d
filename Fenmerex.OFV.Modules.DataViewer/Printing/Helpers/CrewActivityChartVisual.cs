/*
 * Renders a list of activity blocks as one WPF element holding a DrawingVisual per block, built
 * once in the constructor. Init draws each block through CreateDrawingVisualRectangle into a
 * VisualCollection, and the VisualChildrenCount and GetVisualChild overrides expose that
 * collection so WPF draws the children. Overlap blocks get bracket ticks, and blocks without full
 * data get hatching from GetHashGeometry.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.Utils;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces;

namespace Fenmerex.OFV.Modules.DataViewer.Printing.Helpers
{
    public class CrewActivityChartVisual : FrameworkElement
    {
        public CrewActivityChartVisual(IList<IActivityBlock> activityBlocks)
        {
            _activityBlocks = activityBlocks;
            HorizontalAlignment = HorizontalAlignment.Left;
            SnapsToDevicePixels = true;

            // Created with this element as parent before Init fills it, so every added visual
            // becomes a visual child.
            children = new VisualCollection(this);
            Init();
        }

        private void Init()
        {
            Rect activityBlockRect;
            foreach (IActivityBlock activityBlock in _activityBlocks)
            {
                // A zero width becomes a 0x0 rect at the block's origin, so nothing visible is
                // drawn and the hatching loops do not run.
                activityBlockRect = activityBlock.Block.Width > 0 ? activityBlock.Block : new Rect(activityBlock.Block.X, activityBlock.Block.Y, 0, 0);
                XDrawingVisual rectDrawingVisual = CreateDrawingVisualRectangle(activityBlockRect, activityBlock.Fill, activityBlock.Line, activityBlock.DataStatus, activityBlock.IsOverlap, activityBlock.IsFourAndAHalfHour, activityBlock.IsFerry);
                children.Add(rectDrawingVisual);
            }
        }

        private readonly IList<IActivityBlock> _activityBlocks;
        private VisualCollection children;

        protected override int VisualChildrenCount
        {
            get
            {
                return children.Count;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= children.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            return children[index];
        }

        private XDrawingVisual CreateDrawingVisualRectangle(Rect rect, Brush fill, Brush line, VisualHelpers.Enums.UnknownData dataStatus, bool isOverlap = false, bool isFourAndAHalfHour = false, bool isFerry = false)
        {
            var drawingVisual = new XDrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();

            // Overlap and four-and-a-half-hour blocks are not clipped, letting brackets reach 3
            // units past the rect; every other block is clipped to its unshifted bounds.
            if (!isOverlap && !isFourAndAHalfHour)
            {
                drawingContext.PushClip(new RectangleGeometry(rect));
            }

            if (isOverlap)
            {
                DrawOverlapBrackets(ref drawingContext, rect, line);
            }

            // Applies only to rows within 0.5 of 50 tall. The clip uses the unshifted rect, so
            // with X=100 and W=30 the fill spans 110 to 150 but shows only 110 to 130.
            if (Math.Abs(rect.Height - 50) < 0.5)
            {
                rect = new Rect(rect.X + 10, rect.Y, rect.Width + 10, rect.Height); // offsetting to center within the row
            }

            drawingContext.DrawRectangle(fill, null, rect);

            if (dataStatus != VisualHelpers.Enums.UnknownData.AllDataPresent)
            {
                drawingContext.DrawGeometry(Brushes.Black, new Pen(Brushes.Black, 1), GetHashGeometry(rect));
            }

            drawingContext.Close();

            return drawingVisual;
        }

        /// <summary>
        /// Each 3-unit tick sits half a unit inside its edge so the 1-unit pen stays within the
        /// block's width.
        /// </summary>
        private void DrawOverlapBrackets(ref DrawingContext dc, Rect rect, Brush line)
        {
            dc.DrawLine(new Pen(line, 1), new Point(rect.X + 0.5, rect.Y), new Point(rect.X + 0.5, rect.Y - 3));
            dc.DrawLine(new Pen(line, 1), new Point(rect.X + rect.Width - 0.5, rect.Y + rect.Height), new Point(rect.X + rect.Width - 0.5, rect.Y + rect.Height + 3));
        }

        /// <summary>
        /// The first loop starts a line every 4 units down the left edge, the second every 4 units
        /// along the top edge; end points are held to the bottom (tempY) or right (tempX). Zero
        /// height or width skips its loop.
        /// </summary>
        private GeometryGroup GetHashGeometry(Rect rect)
        {
            var xSpacing = 4d;
            var ySpacing = 4d;
            IList<LineGeometry> lines = new List<LineGeometry>();

            double tempX = rect.X + rect.Width;
            double tempY = rect.Y + rect.Height;

            double xx;
            double startXBottom = 0;
            double startXRight = 0;
            for (double yy = 0; yy < rect.Height; yy += ySpacing)
            {
                xx = (rect.Y + rect.Width) + yy;
                // startXBottom doubles as a not-yet-set flag: it is fixed the first time a line
                // would run past the bottom and kept after that.
                if (xx > tempY && Math.Abs(startXBottom - 0) < 0.5)
                {
                    startXBottom = (yy - (xx - tempY)); //get value for the startX
                }

                lines.Add(new LineGeometry(new Point(rect.X, rect.Y + yy), new Point(xx > tempY ? tempX - yy + startXBottom : tempX, xx > tempY ? tempY : xx)));
            }

            double yy1;
            for (double xx1 = 0; xx1 < rect.Width; xx1 += xSpacing)
            {
                yy1 = (rect.X + rect.Height) + xx1;
                xx = rect.Y + rect.Width - xx1;
                if(yy1 > tempX && Math.Abs(startXRight - 0) < 0.5)
                {
                    startXRight = (xx1 - (yy1 - tempX)); //get value for the startX
                }
                lines.Add(new LineGeometry(new Point(rect.X + xx1, rect.Y), new Point(yy1 > tempX ? rect.X + rect.Width : rect.X + rect.Height + xx1, xx > tempY ? tempY : xx)));
            }
            var lg = new GeometryGroup();
            foreach (LineGeometry line in lines)
            {
                lg.Children.Add(line);
            }
            return lg;
        }
    }
}
