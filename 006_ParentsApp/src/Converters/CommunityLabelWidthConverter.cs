using System;
using System.Globalization;
using ParentsApp.ViewModelHelpers;

namespace ParentsApp.Converters;

/// <summary>
/// The width of a community question's badge from its label code, as on the home community
/// cards: 32 for "01", 80 for "02", 0 otherwise.
/// </summary>
public class CommunityLabelWidthConverter : IValueConverter
{
    private HomeViewModelHelper helper;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        helper ??= new HomeViewModelHelper();
        return (double)helper.GetLabelWidth(value as string);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
