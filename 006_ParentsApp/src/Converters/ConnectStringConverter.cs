using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// The value followed by the parameter. "3" with "件" gives "3件"; a null value gives the
/// parameter alone.
/// </summary>
public class ConnectStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return $"{value}{parameter}";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
