using System;
using System.Collections;
using System.Globalization;
using System.Linq;

namespace ParentsApp.Converters;

/// <summary>
/// The first message of several validation error lists, taken in binding order: the first
/// list's first error wins, then the second list's, and so on. Null when every list is empty.
/// </summary>
public class FirstValidationErrorMultiConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        return values?.OfType<IEnumerable>()
            .Select(errors => errors.Cast<object>().FirstOrDefault())
            .FirstOrDefault(error => error != null)?.ToString();
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
