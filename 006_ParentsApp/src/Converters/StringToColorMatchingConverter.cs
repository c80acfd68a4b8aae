using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// TargetColor when the text equals TargetString, OtherColor for any other value.
/// </summary>
public class StringToColorMatchingConverter : IValueConverter
{
    public string TargetString { get; set; }

    public Color TargetColor { get; set; }

    public Color OtherColor { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value as string == TargetString ? TargetColor : OtherColor;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
