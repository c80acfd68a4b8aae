using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// True (active) when the index is 1.
/// </summary>
public class Index1ToActiveConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return int.TryParse(value?.ToString(), out int index) && index == 1;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
