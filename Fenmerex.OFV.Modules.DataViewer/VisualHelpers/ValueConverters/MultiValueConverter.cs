/*
 * Joins several bound values into one display string: comma-joined in reverse order for the
 * "FormatLastFirst" parameter, otherwise joined with " / ". Unset and blank values are left out.
 * ConvertBack splits a string on single spaces.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.MarkupExtensions;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ValueConverters
{
    public class MultiValueConverter : BaseConverter, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string result;

            switch ((string)parameter)
            {
                case "FormatLastFirst":
                    result = ConcatenateValues(values, ", ", true);
                    break;

                default:
                    result = ConcatenateValues(values, " / ");
                    break;
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Splitting on single spaces means the " / " and ", " separators come back as separate
            // elements.
            var values = ((string)value).Split(' ');
            return values;
        }

        private string ConcatenateValues(object[] values, string seperator, bool formatLastFirst = false)
        {

            string result = string.Empty;

            if (formatLastFirst)
            {
                // Reverses the caller's array in place. Example: {"A","B"} becomes "B, A".
                Array.Reverse(values);
            }

            int n = 0;
            foreach (var value in values)
            {
                if (value != DependencyProperty.UnsetValue)
                {
                    // Every set value must be a string or null, or the cast throws.
                    if (string.IsNullOrWhiteSpace((string)value))
                    {
                        continue;
                    }
                    // Blank entries skip the increment of n, so a leading blank adds no separator.
                    // Example: {"A","","B"} gives "A / B".
                    result += n > 0 ? seperator + value : value;
                }

                n++;
            }

            return result;
        }
    }
}
