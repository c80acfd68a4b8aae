using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// True when the count is zero or missing, such as an empty list's Count.
/// </summary>
public class InverseCountToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return !(int.TryParse(value?.ToString(), out int count) && count > 0);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
