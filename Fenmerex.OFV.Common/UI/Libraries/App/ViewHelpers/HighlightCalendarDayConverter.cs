using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Fenmerex.OFV.UI.Libraries.App.ViewHelpers
{
    /// <summary>
    ///     Tells a calendar day button whether its day is one of the days to highlight (the days with data).
    /// </summary>
    public sealed class HighlightCalendarDayConverter : IValueConverter
    {
        private static HashSet<DateTime> _days = new HashSet<DateTime>();

        public static void SetList(IEnumerable<DateTime> days)
        {
            _days = new HashSet<DateTime>();
            foreach (var day in days ?? new DateTime[0])
            {
                _days.Add(day.Date);
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime && _days.Contains(((DateTime)value).Date);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
