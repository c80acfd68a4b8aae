using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// A bool stays as it is; any other value gives true when it is not null.
/// </summary>
public class ObjectToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is bool b ? b : value != null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
