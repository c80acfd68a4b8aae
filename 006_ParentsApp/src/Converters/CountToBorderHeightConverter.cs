using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// Height of the border line under the tab header: shown only when there is more than one tab.
/// </summary>
public class CountToBorderHeightConverter : IValueConverter
{
    private const double BORDER_HEIGHT = 0.5;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return new GridLength(int.TryParse(value?.ToString(), out int count) && count > 1 ? BORDER_HEIGHT : 0);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
