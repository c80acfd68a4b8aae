using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// True for any number other than zero; false for zero or a value that is not a number.
/// </summary>
public class IntToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return int.TryParse(value?.ToString(), out int number) && number != 0;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
