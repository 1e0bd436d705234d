// Stands for WPF's System.Windows.Data.IValueConverter, IMultiValueConverter and ValueConversionAttribute (PresentationFramework) where WPF is missing; members as WPF's.
using System.Globalization;

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public interface IMultiValueConverter
    {
        object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);

        object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture);
    }
}

namespace System.Windows.Data
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ValueConversionAttribute : Attribute
    {
        /// <summary>
        /// Drops both types; WPF's attribute keeps them as SourceType and TargetType properties.
        /// </summary>
        public ValueConversionAttribute(Type sourceType, Type targetType)
        {
        }
    }
}
