using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// True when nothing has been entered: the text is null or empty.
/// </summary>
public class NoDetailsEnteredToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return string.IsNullOrEmpty(value?.ToString());
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
