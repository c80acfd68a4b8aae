using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// The inverse of AttendToBoolConverter: true for "not taken" or the default label, false when a
/// style is taken. Values that are not strings are passed through unchanged.
/// </summary>
public class NotAttendToBoolConverter : IValueConverter
{
    private readonly AttendToBoolConverter attendToBoolConverter = new AttendToBoolConverter();

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var attend = attendToBoolConverter.Convert(value, targetType, parameter, culture);
        return attend is bool isAttend ? !isAttend : attend;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
