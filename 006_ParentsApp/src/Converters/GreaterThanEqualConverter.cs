using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// True when the value is greater than or equal to the parameter. 5 with "3" gives true.
/// </summary>
public class GreaterThanEqualConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (double.TryParse(value?.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double number)
            && double.TryParse(parameter?.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double threshold))
        {
            return number >= threshold;
        }
        return false;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
