using System;
using System.Globalization;
using ParentsApp.Models.Types;

namespace ParentsApp.Converters;

/// <summary>
/// The display name of a school year: a SchoolYearType, or its code Value, gives
/// its Name. An unknown code gives an empty string.
/// </summary>
public class SchoolYearTypeToNameConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is SchoolYearType schoolYearType)
        {
            return schoolYearType.Name;
        }
        if (value is string code)
        {
            return SchoolYearType.Find(code)?.Name ?? string.Empty;
        }
        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
