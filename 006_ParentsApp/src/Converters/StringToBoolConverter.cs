using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// A flag string from the server: "1" gives true, anything else false.
/// </summary>
public class StringToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value as string == "1";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
