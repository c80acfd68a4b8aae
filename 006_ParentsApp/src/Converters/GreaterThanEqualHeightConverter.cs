using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// A height capped at the parameter: a value greater than or equal to the parameter gives the
/// parameter, a smaller one stays. 300 with "200" gives 200, 120 with "200" gives 120.
/// </summary>
public class GreaterThanEqualHeightConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        double.TryParse(value?.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double height);
        if (double.TryParse(parameter?.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double maxHeight)
            && height >= maxHeight)
        {
            return maxHeight;
        }
        return height;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
