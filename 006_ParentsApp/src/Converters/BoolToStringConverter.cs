using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// TrueString for true, FalseString for false or any non-bool value.
/// </summary>
public class BoolToStringConverter : IValueConverter
{
    public string TrueString { get; set; }

    public string FalseString { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return (value is bool b && b) ? TrueString : FalseString;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
