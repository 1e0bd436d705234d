/*
 * Exposes typed, static accessors over the string settings in HiddenDataViewerSettings, parsing
 * the stored text on every read instead of caching it. The static ZoomForPrintIsInProgress flag is
 * shared state that changes what ChartZoomFactor returns while a print is running.
 */
namespace Fenmerex.OFV.Modules.DataViewer.Utils
{
    using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
    using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

    // ===================================================================================
    public class DataViewerConfiguration : AppConfiguration
    {
        /// <summary>
        /// Set to true while a print is in progress, so that ChartZoomFactor
        /// returns 2 instead of the configured zoom factor.
        /// </summary>
        public static bool ZoomForPrintIsInProgress { get; set; }
        public static double DayMinsOrHourSecsPerPixel 
        { 
            get 
            { 
                // Parsed with XDouble.CustomParse and the EnsureCurrentRegion option, not
                // double.Parse, so the number format is handled by that helper rather than by the
                // default culture rules.
                return XDouble.CustomParse(
                    HiddenDataViewerSettings["DayMinsOrHourSecsPerPixel"], CustomDoubleParseOptions.EnsureCurrentRegion); 
            } 

        }
        public static double DayPixelsPerFiveMins
        {
            get
            {
                return XDouble.CustomParse(
                    HiddenDataViewerSettings["DayPixelsPerFiveMins"], CustomDoubleParseOptions.EnsureCurrentRegion);
            }
        }
        public static int ChartZoomFactor
        {
            get
            {
                if (!ZoomForPrintIsInProgress)
                {
                    // The key is "ActivityChartZoomFactor", not the property name. int.Parse
                    // throws if the setting is missing or is not a whole number.
                    return int.Parse(HiddenDataViewerSettings["ActivityChartZoomFactor"]);
                }
                else
                {
                    // The print override ignores the setting entirely, so the flag must be cleared
                    // after printing or every later read stays at 2.
                    return 2;
                }
            }

        }
        public static int SpeedGraphHeightAdjust
        {
            get
            {
                // Read fresh on each access, so a change to the setting takes effect on the next
                // read.
                return int.Parse(HiddenDataViewerSettings["SpeedGraphHeightAdjust"]);
            }
        }
    }
}
