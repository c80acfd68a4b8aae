using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// Cuts a text longer than the parameter's number of characters and ends it with "…". With "5",
/// "abcdefg" gives "abcde…". Without a numeric parameter the text stays as it is.
/// </summary>
public class TrancateStringConverter : IValueConverter
{
    private const string HORIZONTAL_ELLIPSIS = "…";

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is string text && int.TryParse(parameter?.ToString(), out int maxLength) && maxLength >= 0 && text.Length > maxLength)
        {
            return text.Substring(0, maxLength) + HORIZONTAL_ELLIPSIS;
        }
        return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
