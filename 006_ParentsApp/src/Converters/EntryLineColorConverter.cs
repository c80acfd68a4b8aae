using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// Line colour of an input field: light blue while its value is valid, red when it is not.
/// </summary>
public class EntryLineColorConverter : IValueConverter
{
    /// <summary>
    /// FrameBorderColor2 and ErrorColor of Colors.xaml.
    /// </summary>
    private static readonly Color TrueColor = Color.FromArgb("#C6E0FE");
    private static readonly Color FalseColor = Color.FromArgb("#E7390E");

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return (value is bool b && b) ? TrueColor : FalseColor;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
