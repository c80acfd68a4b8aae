/*
 * Binding converter that returns true when the bound string differs from the string parameter,
 * using case-sensitive ordinal comparison.
 */
using System;
using System.Globalization;
namespace ParentsApp.Converters;

public class StringDifferentParamToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is string stringValue && parameter is string stringParameter)
        {
            return !stringValue.Equals(stringParameter);
        }
        // A value or parameter that is not a string, including null, yields false.
        return false;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
