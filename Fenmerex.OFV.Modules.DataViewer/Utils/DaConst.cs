namespace Fenmerex.OFV.Modules.DataViewer.Utils
{
    /// <summary>
    /// Sizes of the zoomed activity day's time ruler.
    /// </summary>
    public static class DaConst
    {
        /// <summary>
        /// Width of one zoomed 24-hour ruler: 24 hours of 36 pixels, times the zoom factor.
        /// </summary>
        public static double TimeRuler24HourWidth
        {
            get { return 24 * 36 * DataViewerConfiguration.ChartZoomFactor; }
        }

        /// <summary>
        /// The second ruler starts on the first one's closing midnight line (one pixel).
        /// </summary>
        public static double TimeRulerCorrection
        {
            get { return 1; }
        }
    }
}
