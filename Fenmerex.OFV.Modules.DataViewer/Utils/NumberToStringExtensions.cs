/*
 * Pads single-digit non-negative hours with a leading zero using the invariant culture: 7 gives
 * "07", 12 gives "12", and -3 stays "-3".
 */
using System.Globalization;

namespace Fenmerex.OFV.Modules.DataViewer.Utils
    {
    public static class NumberToStringExtensions
        {
        #region Methods

        public static string FormatHourToDoubleDigit(this int hour)
            {
            return hour >= 0 && hour < 10 ? 0.ToString(CultureInfo.InvariantCulture) + hour.ToString(CultureInfo.InvariantCulture) : hour.ToString(CultureInfo.InvariantCulture);
            }

        #endregion
        }
    }
