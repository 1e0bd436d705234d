using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.MarkupExtensions;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ValueConverters
{
    /// <summary>
    /// Value converter for adding a suffix to a string.
    /// ParameterConverter string is the suffix that will be added to the end of the data.
    /// If the ValueConverter uses a number value, it will do a ToString() on it. Must always return a string.
    /// </summary>
    [ValueConversion(typeof(object), typeof(string))]
    public class StringSuffixer : BaseConverter, IValueConverter
    {
        /// <summary>
        /// Allows for a date to be passed which this object will convert to a string 
        /// prior to adding the suffix
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var lst = value as IList<string>;

            if (lst != null)
            {
                IList<string> returnList = new List<string>();
                foreach (var item in lst)
                {
                    returnList.Add(item + ((string)parameter));
                }
                return returnList;
            }

            if (value is DateTime)
            {
                var dateStr = ((DateTime)value).ToString("dd MMM yyyy HH':'mm':'ss");
                return dateStr + ((string)parameter);
            }
            // Will always return a string
            return value + ((string)parameter);
        }

        /// <summary>
        /// No implementation provided, throws NotImplementedException() if called.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
