using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// Text colour inside a selectable Border: white when selected, blue otherwise.
/// </summary>
public class BorderLabelColorConverter : IValueConverter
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
