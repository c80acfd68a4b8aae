using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// True when the parameter is under the count, that is when a list of that count has an item at
/// index parameter. Count 2 gives true for "0" and "1", false for "2".
/// </summary>
public class CountUnderToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (int.TryParse(value?.ToString(), out int count) && int.TryParse(parameter?.ToString(), out int index))
        {
            return index < count;
        }
        return false;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
