using System;
using System.Globalization;
using ParentsApp.Common;

namespace ParentsApp.Converters;

/// <summary>
/// A DateTime as text in the format given as the parameter, "yyyy/MM/dd" without one. Any other
/// value gives an empty string.
/// </summary>
public class DateTimeToStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is DateTime dateTime)
        {
            return dateTime.ToString(parameter as string ?? Const.DATE_FORMAT_YYYY_MM_DD);
        }
        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
