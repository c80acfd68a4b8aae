using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// True for an odd serial number.
/// </summary>
public class SerialToOddBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return int.TryParse(value?.ToString(), out int serial) && serial % 2 != 0;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
