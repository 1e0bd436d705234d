/*
 * Draws a one-hour speed ruler as tick lines at 36 units per minute, in two passes. The first pass
 * adds ticks of thickness 1, with marks every 5 seconds, to the host's own children. The second
 * builds ZoomedOutHourRulerCache with thickness 1.5 and only the minute, quarter and half-minute
 * marks. DrawRuler stores the host in Ruler and uses its CreateDrawingVisualLine for every tick.
 */
namespace Fenmerex.OFV.Modules.DataViewer.VisualHosts.RulerTypes
{
    using System.Windows;
    using System.Windows.Media;

    using Fenmerex.OFV.Modules.DataViewer.VisualHosts.Interfaces;

    public class SpeedHourRuler : IRulerType
    {
        /// <summary>
        /// Tick lengths down from the top edge: full minute 14, half minute 11, quarter minutes 7
        /// and the remaining 5-second marks 4.
        /// </summary>
        private readonly double min = 14, halfMin = 11, qtrMin = 7, fiveSecs = 4;
        private RulerVisualHost<SpeedHourRuler> _ruler;
        private readonly int glyphGroupCount = 1; // No glyph groups

        public int GlyphGroupCount
        {
            get
            {
                return this.glyphGroupCount;
            }
        }

        public VisualCollection ZoomedOutHourRulerCache { get; private set; }

        public RulerVisualHost<SpeedHourRuler> Ruler
        {
            get
            {
                return this._ruler;
            }
            set
            {
                this._ruler = value;
            }
        }

        public void DrawRuler(object rulerHost)
        {
            // The host must be a RulerVisualHost<SpeedHourRuler> or the cast throws. Each call
            // appends to the host's children without clearing them and replaces the cache.
            this.Ruler = (RulerVisualHost<SpeedHourRuler>)rulerHost;
            var visualCol = this.Ruler.Children;

            // cache used when unzoomed
            this.ZoomedOutHourRulerCache = new VisualCollection(new DrawingVisual());

            // Pass 0 writes to the host's children and pass 1 switches visualCol to the cache, so
            // the same layout is drawn twice with different detail.
            for (int i = 0; i < 2; i++)
            {
                if (i == 1)
                {
                    visualCol = this.ZoomedOutHourRulerCache;
                }

                double tickLength;
                var x = 1;
                double thickness;
                if (i == 0)
                    thickness = 1;
                else
                    thickness = 1.5;

                // loop from 1st minute to 60th minute inclusive
                do
                {
                    // set position of line
                    double pos = (x - 1) * 36;

                    // full minute marks
                    tickLength = this.min;
                    // Each 36-unit minute is split into twelve 3-unit steps of 5 seconds. Offsets
                    // 0, 9, 18 and 27 are the minute, quarter, half and three-quarter marks, and
                    // the rest are 5-second marks. For the second minute pos is 36, so its
                    // half-minute mark lands at 54.
                    visualCol.Add(this.Ruler.CreateDrawingVisualLine(new Point(pos, 0), new Point(pos, tickLength), thickness));

                    // 5 second marks on the main ruler only
                    if (i == 0)
                    {
                        tickLength = this.fiveSecs;
                        visualCol.Add(this.Ruler.CreateDrawingVisualLine(new Point(pos + 3, 0), new Point(pos + 3, tickLength), thickness));
                        visualCol.Add(this.Ruler.CreateDrawingVisualLine(new Point(pos + 6, 0), new Point(pos + 6, tickLength), thickness));
                    }

                    // 1/4 minute (15 seconds)
                    tickLength = this.qtrMin;
                    visualCol.Add(this.Ruler.CreateDrawingVisualLine(new Point(pos + 9, 0), new Point(pos + 9, tickLength), thickness));

                    // 5 second marks on the main ruler only
                    if (i == 0)
                    {
                        tickLength = this.fiveSecs;
                        visualCol.Add(this.Ruler.CreateDrawingVisualLine(new Point(pos + 12, 0), new Point(pos + 12, tickLength), thickness));
                        visualCol.Add(this.Ruler.CreateDrawingVisualLine(new Point(pos + 15, 0), new Point(pos + 15, tickLength), thickness));
                    }

                    // 1/2 minute (30 seconds)
                    tickLength = this.halfMin;
                    visualCol.Add(this.Ruler.CreateDrawingVisualLine(new Point(pos + 18, 0), new Point(pos + 18, tickLength), thickness));

                    // 5 second marks on the main ruler only
                    if (i == 0)
                    {
                        tickLength = this.fiveSecs;
                        visualCol.Add(this.Ruler.CreateDrawingVisualLine(new Point(pos + 21, 0), new Point(pos + 21, tickLength), thickness));
                        visualCol.Add(this.Ruler.CreateDrawingVisualLine(new Point(pos + 24, 0), new Point(pos + 24, tickLength), thickness));
                    }

                    // 3/4 minute (45 seconds)
                    tickLength = this.qtrMin;
                    visualCol.Add(this.Ruler.CreateDrawingVisualLine(new Point(pos + 27, 0), new Point(pos + 27, tickLength), thickness));

                    // 5 second marks on the main ruler only
                    if (i == 0)
                    {
                        tickLength = this.fiveSecs;
                        visualCol.Add(this.Ruler.CreateDrawingVisualLine(new Point(pos + 30, 0), new Point(pos + 30, tickLength), thickness));
                        visualCol.Add(this.Ruler.CreateDrawingVisualLine(new Point(pos + 33, 0), new Point(pos + 33, tickLength), thickness));
                    }

                    // x runs from 1 to 60, giving minute starts from 0 to 2124.
                    x++;
                }
                while (x <= 60);

                // last full minute mark
                double lastpos = (x - 1) * 36;
                // After the loop x is 61, so this closing mark sits at 2160, the end of the
                // sixtieth minute. The main ruler gets 60 × 12 + 1 = 721 lines and the cache 60 ×
                // 4 + 1 = 241.
                var lastline = this.Ruler.CreateDrawingVisualLine(new Point(lastpos, 0), new Point(lastpos, this.min), thickness);
                visualCol.Add(lastline);
            }
        }
    }
}
