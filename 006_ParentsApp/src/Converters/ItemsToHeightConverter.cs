using System;
using System.Collections;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// Height of a list that shows all its items: the item count times the row height given as the
/// parameter. Three items with "44" give 132.
/// </summary>
public class ItemsToHeightConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        int count = (value as ICollection)?.Count ?? 0;
        double.TryParse(parameter?.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double rowHeight);
        return count * rowHeight;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
