using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// One dot per count, such as a masked password of that length. Count 3 gives "●●●".
/// </summary>
public class CountToDotConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (int.TryParse(value?.ToString(), out int count) && count > 0)
        {
            return new string('●', count);
        }
        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
