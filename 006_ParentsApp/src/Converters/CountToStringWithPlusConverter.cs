using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// The count as text, capped at the parameter with a plus. With parameter "9999", 12000 gives
/// "9999+" and 42 gives "42". Without a numeric parameter the count is shown as it is.
/// </summary>
public class CountToStringWithPlusConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (!int.TryParse(value?.ToString(), out int count))
        {
            return string.Empty;
        }
        if (int.TryParse(parameter?.ToString(), out int limit) && count > limit)
        {
            return limit.ToString() + "+";
        }
        return count.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
