/*
 * Draws the vertical value ruler beside the speed chart as short horizontal tick lines. DrawRuler
 * takes the hosting RulerVisualHost and draws a full set of ticks into its Children. It then draws
 * a sparser, thicker set holding only the two longer tick kinds into ZoomedOutValueRulerCache,
 * using the host's CreateDrawingVisualLine for every line.
 */
namespace Fenmerex.OFV.Modules.DataViewer.VisualHosts.RulerTypes
{
    using Interfaces;
    using System.Windows;
    using System.Windows.Media;

    public class SpeedValueRuler : IRulerType
    {
        /// <summary>
        /// Tick lengths in x: the longest marks every 30 units, the middle one sits half way
        /// between, and the shortest fills the 3-unit steps.
        /// </summary>
        private readonly double halfMin = 11;
        private readonly double qtrMin = 7;
        private readonly double fiveSecs = 4;
        private readonly int glyphGroupCount = 1;

        private RulerVisualHost<SpeedValueRuler> _ruler;

        /// <summary>
        /// Gets the glyph group count.
        /// </summary>
        /// <value>The glyph group count.</value>
        public int GlyphGroupCount
        { get { return glyphGroupCount; } }

        /// <summary>
        /// Gets the zoomed out value ruler drawing visual collection cache.
        /// </summary>
        /// <value>The zoomed out value ruler cache.</value>
        public VisualCollection ZoomedOutValueRulerCache { get; private set; }

        /// <summary>
        /// Gets or sets the parent ruler control for this SpeedValueRuler instance.
        /// </summary>
        /// <value>The value ruler.</value>
        public RulerVisualHost<SpeedValueRuler> Ruler
        {
            get { return _ruler; }
            set { _ruler = value; }
        }

        /// <summary>
        /// Method to draw the Speed Value Ruler.
        /// </summary>
        public void DrawRuler(object rulerHost)
        {
            // The host must be a RulerVisualHost<SpeedValueRuler>, or the cast throws. The stored
            // host also backs the Ruler property.
            _ruler = (RulerVisualHost<SpeedValueRuler>)rulerHost;

            VisualCollection rendererCollection = _ruler.Children;
            // Each call replaces the cache with a new collection owned by a fresh DrawingVisual.
            // The host's Children are only added to, never cleared, so a second call draws every
            // line again.
            ZoomedOutValueRulerCache = new VisualCollection(new DrawingVisual());

            // Pass 0 draws into the host with a 1-unit pen. Pass 1 draws into the cache with a 1.5
            // pen and skips the short ticks.
            for (int i = 0; i < 2; i++)
            {
                double penThickness = 1d;

                if (i == 1)
                {
                    rendererCollection = ZoomedOutValueRulerCache;
                    penThickness = 1.5;
                }

                // These are declared inside the pass, so each pass starts from k1 = 1 and k2 = 0.
                // k1 stays 1 while the inner loop runs, which makes the first term of y1 zero.
                int k1 = 1;
                int k2 = 0;
                double y1 = 0;

                do
                {
                    // k2 steps 0, 10, ..., 50, giving y1 = 19, 49, 79, 109, 139 and 169. Each step
                    // draws ticks from y1 + 3 to y1 + 30 every 3 units, so the six steps cover y =
                    // 22 to 199 in the 200-high host. For k2 = 20, y1 = 79: the middle tick falls
                    // at 94 and the long one at 109.
                    y1 = ((k1 - 1) * 50) + (k2 * 3) + 19;

                    if (i == 0)
                    {
                        rendererCollection.Add
                            (_ruler.CreateDrawingVisualLine
                                (new Point(0, y1 + 3),
                                 new Point(fiveSecs, y1 + 3),
                                 penThickness));

                        rendererCollection.Add
                            (_ruler.CreateDrawingVisualLine
                                (new Point(0, y1 + 6),
                                 new Point(fiveSecs, y1 + 6),
                                 penThickness));

                        rendererCollection.Add
                            (_ruler.CreateDrawingVisualLine
                                (new Point(0, y1 + 9),
                                 new Point(fiveSecs, y1 + 9),
                                 penThickness));

                        rendererCollection.Add
                            (_ruler.CreateDrawingVisualLine
                                (new Point(0, y1 + 12),
                                 new Point(fiveSecs, y1 + 12),
                                 penThickness));
                    }

                    // Drawn in both passes. With the long tick this gives 2 lines per step in the
                    // cache (12 in all) against 10 per step in the host (60).
                    rendererCollection.Add
                        (_ruler.CreateDrawingVisualLine
                            (new Point(qtrMin, y1 + 15),
                             new Point(0, y1 + 15),
                             penThickness));

                    if (i == 0)
                    {
                        rendererCollection.Add
                            (_ruler.CreateDrawingVisualLine
                                (new Point(0, y1 + 18),
                                 new Point(fiveSecs, y1 + 18),
                                 penThickness));

                        rendererCollection.Add
                            (_ruler.CreateDrawingVisualLine
                                (new Point(0, y1 + 21),
                                 new Point(fiveSecs, y1 + 21),
                                 penThickness));

                        rendererCollection.Add
                            (_ruler.CreateDrawingVisualLine
                                (new Point(0, y1 + 24),
                                 new Point(fiveSecs, y1 + 24),
                                 penThickness));

                        rendererCollection.Add
                            (_ruler.CreateDrawingVisualLine
                                (new Point(0, y1 + 27),
                                 new Point(fiveSecs, y1 + 27),
                                 penThickness));
                    }

                    rendererCollection.Add
                        (_ruler.CreateDrawingVisualLine
                            (new Point(halfMin, y1 + 30),
                             new Point(0, y1 + 30),
                             penThickness));

                    k2 = k2 + 10;
                }
                while (k2 <= 50);

                k2 = 0;
                k1++;
            }
        }
    }
}
