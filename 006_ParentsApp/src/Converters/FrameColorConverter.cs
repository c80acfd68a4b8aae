using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// Background of a selectable Frame: blue when selected, white otherwise.
/// </summary>
public class FrameColorConverter : IValueConverter
{
    /// <summary>
    /// ZenviliaBlue and WhiteColor of Colors.xaml.
    /// </summary>
    private static readonly Color TrueColor = Color.FromArgb("#0075C1");
    private static readonly Color FalseColor = Color.FromArgb("#FFFFFF");

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return (value is bool b && b) ? TrueColor : FalseColor;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
