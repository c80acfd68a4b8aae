using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// A colour from its text, such as "#3bcc68". An empty or unreadable text gives null, the
/// control's default colour.
/// </summary>
public class StringToColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Color.TryParse(value as string, out Color color) ? color : null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
