/*
 * Draws a 24-hour tick ruler into a RulerVisualHost of this type. Each hour spans 36 units and
 * gets twelve one-unit-thick vertical ticks 3 units apart, hanging from y 0. Tick lengths depend
 * on position within the hour: 14 on the hour, 11 at offset 18, 7 at offsets 9 and 27, and 4
 * elsewhere. A final 14-long tick closes the last hour at x 864, so one call adds 289 lines. Each
 * call appends to the host's children without clearing them.
 */
using Fenmerex.OFV.Modules.DataViewer.VisualHosts.Interfaces;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHosts.RulerTypes
    {
    public class SpeedDayRuler : IRulerType
        {
        private readonly double hour = 14;
        private readonly double halfHour = 11;
        private readonly double qtrHour = 7;
        private readonly double fiveMin = 4;
        private RulerVisualHost<SpeedDayRuler> ruler;
        /// <summary>
        /// GlyphGroupCount always returns 1; this readonly field is set only here.
        /// </summary>
        private readonly int glyphGroupCount = 1;

        #region Public Properties

        /// <summary>
        /// Gets the glyph group count.
        /// </summary>
        /// <value>The glyph group count.</value>
        public int GlyphGroupCount
            {
            get
                {
                return glyphGroupCount;
                }
            }

        #endregion

        #region Methods

        /// <summary>
        /// Draws the ruler.
        /// </summary>
        /// <param name="rulerHost">The ruler host.</param>
        public void DrawRuler(object rulerHost)
            {
            // The host must be a RulerVisualHost<SpeedDayRuler>; any other object makes this cast
            // throw InvalidCastException.
            ruler = (RulerVisualHost<SpeedDayRuler>)rulerHost;
            var children = ruler.Children;
            // i is declared outside the loop so it is 25 afterwards, and the closing tick lands at
            // (25 - 1) * 36 = 864, the end of the 24th hour.
            var i = 1;
            double start = 0;
            for (; i < 25; i++)
                {
                // Hour i starts at (i - 1) * 36: hour 1 at 0, hour 2 at 36, hour 24 at 828; the
                // offsets below step by 3 units within it.
                start = ((i - 1) * 36);
                children.Add(ruler.CreateDrawingVisualLine(new System.Windows.Point(start, 0), new System.Windows.Point(start, hour), 1));
                children.Add(ruler.CreateDrawingVisualLine(new System.Windows.Point(start + 3, 0), new System.Windows.Point(start + 3, fiveMin), 1));
                children.Add(ruler.CreateDrawingVisualLine(new System.Windows.Point(start + 6, 0), new System.Windows.Point(start + 6, fiveMin), 1));
                children.Add(ruler.CreateDrawingVisualLine(new System.Windows.Point(start + 9, 0), new System.Windows.Point(start + 9, qtrHour), 1));
                children.Add(ruler.CreateDrawingVisualLine(new System.Windows.Point(start + 12, 0), new System.Windows.Point(start + 12, fiveMin), 1));
                children.Add(ruler.CreateDrawingVisualLine(new System.Windows.Point(start + 15, 0), new System.Windows.Point(start + 15, fiveMin), 1));
                children.Add(ruler.CreateDrawingVisualLine(new System.Windows.Point(start + 18, 0), new System.Windows.Point(start + 18, halfHour), 1));
                children.Add(ruler.CreateDrawingVisualLine(new System.Windows.Point(start + 21, 0), new System.Windows.Point(start + 21, fiveMin), 1));
                children.Add(ruler.CreateDrawingVisualLine(new System.Windows.Point(start + 24, 0), new System.Windows.Point(start + 24, fiveMin), 1));
                children.Add(ruler.CreateDrawingVisualLine(new System.Windows.Point(start + 27, 0), new System.Windows.Point(start + 27, qtrHour), 1));
                children.Add(ruler.CreateDrawingVisualLine(new System.Windows.Point(start + 30, 0), new System.Windows.Point(start + 30, fiveMin), 1));
                children.Add(ruler.CreateDrawingVisualLine(new System.Windows.Point(start + 33, 0), new System.Windows.Point(start + 33, fiveMin), 1));
                }
            start = ((i - 1) * 36);
            children.Add(ruler.CreateDrawingVisualLine(new System.Windows.Point(start, 0), new System.Windows.Point(start, hour), 1));

            }

        #endregion
        }
    }
