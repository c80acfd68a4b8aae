using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// True when something has been entered: the text is neither null nor empty.
/// </summary>
public class EnteredDetailsToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return !string.IsNullOrEmpty(value?.ToString());
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
