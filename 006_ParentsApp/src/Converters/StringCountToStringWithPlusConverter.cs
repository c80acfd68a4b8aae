/*
 * Formats a count held as a string for display, capping it at a limit given as the converter
 * parameter. With parameter "99", "150" becomes "99+" and "42" stays "42". A non-string value, a
 * missing or non-integer parameter, or a count that won't parse as an int yields an empty string.
 */
using System;
using System.Globalization;
namespace ParentsApp.Converters;

public class StringCountToStringWithPlusConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value != null && value is string svalue && parameter != null && parameter is string sparam && int.TryParse(parameter.ToString(), out int iparam))
        {
            try
            {
                int count = int.Parse(svalue);
                // The comparison is strict, so a count equal to the limit shows as is: 99 with
                // limit 99 gives "99".
                if (count > iparam)
                {
                    return iparam.ToString() + "+";
                }
                else
                {
                    return count.ToString();
                }

            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }
        else
        {
            return string.Empty;
        }
    }

    public object ConvertBack(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        return null;
    }
}
