using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// Checkbox image of a check state: checked for true, unchecked otherwise.
/// </summary>
public class CheckboxConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return ImageSource.FromFile((value is bool b && b) ? "checkbox_on.png" : "checkbox_off.png");
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
