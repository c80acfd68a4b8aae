/*
 * Negates a bool for binding in both directions with the same rule: true becomes false, while
 * false, null or any non-bool value becomes true.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace ParentsApp.Converters
{
    public class BoolInversionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((value is bool) && ((bool)value)) ? false : true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((value is bool) && ((bool)value)) ? false : true;
        }
    }
}
