using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// Text colour inside a selectable Frame: white when selected, blue otherwise.
/// </summary>
public class FrameLabelColorConverter : IValueConverter
{
    /// <summary>
    /// WhiteColor and ZenviliaBlue of Colors.xaml.
    /// </summary>
    private static readonly Color TrueColor = Color.FromArgb("#FFFFFF");
    private static readonly Color FalseColor = Color.FromArgb("#0075C1");

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return (value is bool b && b) ? TrueColor : FalseColor;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
