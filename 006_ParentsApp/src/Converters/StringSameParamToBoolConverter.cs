using System;
using System.Globalization;

namespace ParentsApp.Converters;

public class StringSameParamToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is string stringValue && parameter is string stringParameter)
        {
            // Ordinal, case-sensitive comparison, the counterpart of StringDifferentParamToBoolConverter.
            return stringValue.Equals(stringParameter);
        }
        // A null or non-string value or parameter always gives false.
        return false;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
