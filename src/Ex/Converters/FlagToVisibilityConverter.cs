using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SolveTra.Ex.Converters
{
    /// <summary>
    /// Visible while the bound flags value holds the flag given as the converter parameter, else
    /// Collapsed.
    /// </summary>
    public class FlagToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Enum flags && parameter is Enum flag && flags.HasFlag(flag) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
