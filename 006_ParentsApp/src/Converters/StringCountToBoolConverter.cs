using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// True when the string holds a number above zero, such as a comment count of "3" or a flag or
/// code of "1" or "02". "0", "00", an empty string or text give false.
/// </summary>
public class StringCountToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is string svalue && int.TryParse(svalue, out int count) && count > 0;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
