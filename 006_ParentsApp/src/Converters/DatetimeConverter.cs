using System;
using System.Globalization;
using ParentsApp.Common;

namespace ParentsApp.Converters;

/// <summary>
/// A notification date, DateTime or a date string such as "2024.3.5", shown as "2024/03/05".
/// A string that is no date, such as an already formatted display time, stays as it is.
/// </summary>
public class DatetimeConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is DateTime dateTime)
        {
            return dateTime.ToString(Const.DATE_FORMAT_YYYY_MM_DD);
        }
        if (value is string text && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsed))
        {
            return parsed.ToString(Const.DATE_FORMAT_YYYY_MM_DD);
        }
        return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
