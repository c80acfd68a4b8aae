using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// Unread items in bold: a read flag of "1" or true gives None, anything else Bold.
/// </summary>
public class FontAttributeConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        bool isRead = value is bool b ? b : value as string == "1";
        return isRead ? FontAttributes.None : FontAttributes.Bold;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
