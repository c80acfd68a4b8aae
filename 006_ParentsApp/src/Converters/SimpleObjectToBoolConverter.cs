using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// Reads the flag named by the parameter from the bound object. With parameter "IsNew", a cell
/// whose IsNew is "1" or true gives true. A null object or a missing property gives false.
/// </summary>
public class SimpleObjectToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null || parameter is not string propertyName)
        {
            return false;
        }

        var flag = value.GetType().GetProperty(propertyName)?.GetValue(value);
        // Flags from the server are the strings "1"/"0".
        return flag is bool b ? b : flag as string == "1";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
