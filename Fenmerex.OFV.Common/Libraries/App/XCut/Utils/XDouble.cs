using System;
using System.Globalization;

namespace Fenmerex.OFV.Common.Libraries.App.XCut.Utils
{
    public enum CustomDoubleParseOptions
    {
        /// <summary>Either '.' or ',' is read as the current region's decimal separator.</summary>
        EnsureCurrentRegion
    }

    public static class XDouble
    {
        public static double CustomParse(string value, CustomDoubleParseOptions options)
        {
            var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            return double.Parse(value.Trim().Replace(".", separator).Replace(",", separator), NumberStyles.Float, CultureInfo.CurrentCulture);
        }
    }

    public static class DateTimeExtensions
    {
        /// <summary>
        ///     The last second of the day that starts at the given time.
        /// </summary>
        public static DateTime Add23h59m59s(this DateTime start)
        {
            return start.Add(new TimeSpan(23, 59, 59));
        }
    }
}
