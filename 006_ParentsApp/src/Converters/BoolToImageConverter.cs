using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// TrueSource for true, FalseSource for false or any non-bool value.
/// </summary>
public class BoolToImageConverter : IValueConverter
{
    public ImageSource TrueSource { get; set; }

    public ImageSource FalseSource { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return (value is bool b && b) ? TrueSource : FalseSource;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
