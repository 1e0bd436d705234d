/*
 * Draws a horizontal tick ruler by adding line visuals to the Children of a RulerVisualHost.
 * DrawRuler lays down five groups of 180 units each, every group split into sixty 3-unit steps,
 * with lines of height 4, 7, 11 or 14 marking finer and coarser divisions. Every line starts at y
 * 0 with thickness 1, and the last line sits at x 900. The line heights are fixed read-only
 * fields, and GlyphGroupCount returns a constant that the drawing loops never read.
 */
using System.Windows;
using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.VisualHosts.Interfaces;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHosts.RulerTypes
{
    /// <summary> 5 minute speed ruler </summary>
    public class SpeedFiveMinRuler : IRulerType
    {
        // Variables..
        readonly double min = 14.0;
        readonly double halfMin = 11.0;
        readonly double qtrMin = 7.0;
        readonly double fiveSecs = 4.0;
        readonly int glyphGroupCount = 11;
        RulerVisualHost<SpeedFiveMinRuler> ruler;

        /// <summary> Total glyph lines </summary>
        public int GlyphGroupCount
        {
            get
            {
                return glyphGroupCount;
            }
        }

        /// <summary> Draws the ruler </summary>
        public void DrawRuler(object rulerHost)
        {
            // The cast throws if the host is any other type; the host is also kept in a field.
            this.ruler = (RulerVisualHost<SpeedFiveMinRuler>)rulerHost;
            VisualCollection visuals = ruler.Children;
            int count = 1;
            int cntr = 0;
            double tick = 0.0;
            double tickOld = 0.0;

            // Total glyph groups
            do    // 5 lines..
            {
                // On the first pass tick is still 0, so the tall line goes at x 0; on later passes
                // cntr has been reset, so for count 3 it lands at 360.
                if (tick > 0.0) tickOld = ((count - 1) * 180) + (cntr * 3);
                visuals.Add(ruler.CreateDrawingVisualLine(new Point(tickOld, 0), new Point(tickOld, min), 1));

                // Total ticks per line
                do // 10
                {
                    // Example: count 2 and cntr 20 give 180 + 60 = 240, so the 7-high line below
                    // falls at 255 and the 11-high line at 270.
                    tick = ((count - 1) * 180) + (cntr * 3);
                    visuals.Add(ruler.CreateDrawingVisualLine(new Point(tick + 3, 0), new Point(tick + 3, fiveSecs), 1));
                    visuals.Add(ruler.CreateDrawingVisualLine(new Point(tick + 6, 0), new Point(tick + 6, fiveSecs), 1));
                    visuals.Add(ruler.CreateDrawingVisualLine(new Point(tick + 9, 0), new Point(tick + 9, fiveSecs), 1));
                    visuals.Add(ruler.CreateDrawingVisualLine(new Point(tick + 12, 0), new Point(tick + 12, fiveSecs), 1));
                    visuals.Add(ruler.CreateDrawingVisualLine(new Point(tick + 15, 0), new Point(tick + 15, qtrMin), 1));
                    visuals.Add(ruler.CreateDrawingVisualLine(new Point(tick + 18, 0), new Point(tick + 18, fiveSecs), 1));
                    visuals.Add(ruler.CreateDrawingVisualLine(new Point(tick + 21, 0), new Point(tick + 21, fiveSecs), 1));
                    visuals.Add(ruler.CreateDrawingVisualLine(new Point(tick + 24, 0), new Point(tick + 24, fiveSecs), 1));
                    visuals.Add(ruler.CreateDrawingVisualLine(new Point(tick + 27, 0), new Point(tick + 27, fiveSecs), 1));
                    // When cntr is 50 the offset 30 line would reach the group edge at 180, where
                    // a 14-high line is drawn next instead.
                    if (cntr < 50) visuals.Add(ruler.CreateDrawingVisualLine(new Point(tick + 30, 0), new Point(tick + 30, halfMin), 1));
                    cntr += 10;
                } while (cntr <= 50);
                cntr = 0;
                count++;
            } while (count <= 5);
            // After the loop, count is 6 and cntr is 0, so the closing line goes at 900.
            tick = ((count - 1) * 180) + (cntr * 3);

            // End..
            visuals.Add(ruler.CreateDrawingVisualLine(new Point(tick, 0), new Point(tick, min), 1));
        }
    }
}
