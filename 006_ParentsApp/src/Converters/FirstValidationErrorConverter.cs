using System;
using System.Collections;
using System.Globalization;
using System.Linq;

namespace ParentsApp.Converters;

/// <summary>
/// The first message of a validation error list (ValidatableObject.Errors); null when the list is
/// empty or missing, so the error label shows nothing.
/// </summary>
public class FirstValidationErrorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return (value as IEnumerable)?.Cast<object>().FirstOrDefault()?.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
