using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// Height of the tab header row: shown only when there is more than one tab.
/// </summary>
public class CountToHeaderHeightConverter : IValueConverter
{
    private const double HEADER_HEIGHT = 44;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return new GridLength(int.TryParse(value?.ToString(), out int count) && count > 1 ? HEADER_HEIGHT : 0);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
