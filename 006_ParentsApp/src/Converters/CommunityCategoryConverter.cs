using System;
using System.Globalization;
using ParentsApp.Common;

namespace ParentsApp.Converters;

/// <summary>
/// The name of a community question category from its code, as on the home community cards.
/// "01" gives "勉強・学習法"; an unknown code gives an empty string.
/// </summary>
public class CommunityCategoryConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return CommunityUtil.ConvertContentCategory(value as string);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
