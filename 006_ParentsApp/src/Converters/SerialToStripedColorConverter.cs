using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// Striped row background: white for an odd serial number, off-white for an even one.
/// </summary>
public class SerialToStripedColorConverter : IValueConverter
{
    /// <summary>
    /// WhiteColor and OffWhiteColor of Colors.xaml.
    /// </summary>
    private static readonly Color OddColor = Color.FromArgb("#FFFFFF");
    private static readonly Color EvenColor = Color.FromArgb("#F5F5F5");

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return int.TryParse(value?.ToString(), out int serial) && serial % 2 == 0 ? EvenColor : OddColor;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
