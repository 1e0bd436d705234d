/*
 * One-way binding converter that puts the string ConverterParameter in front of the bound value.
 * It prefixes each element of a string list, a DateTime formatted as day, month name, year and
 * time, or the text of any other value.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.MarkupExtensions;
using System.Collections.Generic;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ValueConverters
{
    [ValueConversion(typeof (Object) , typeof (String))]
    public class StringPrefixer : BaseConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IList<String>)
            {
                // Returns a new list, so the bound source list is not changed.
                IList<String> converted = new List<String>();

                foreach (var v in ((IList<String>)value))
                {
                    converted.Add( ((String)parameter + v) );
                }

                return converted;
            }
            else if (value is DateTime)
            {
                // The colons are quoted, so the time always uses ":" whatever the culture's time
                // separator.
                var dateTime = ((DateTime) value).ToString("dd MMM yyyy HH':'mm':'ss");
                return ((String)parameter + dateTime);
            }
            else
            {
                // A null value gives just the prefix; a non-string parameter throws
                // InvalidCastException.
                return (((String)parameter + value));
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
