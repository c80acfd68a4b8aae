using System;
using System.Globalization;
using ParentsApp.ViewModelHelpers;

namespace ParentsApp.Converters;

/// <summary>
/// The badge text of a community question from its label code, as on the home community cards:
/// "01" gives "急ぎ", "02" "みんな教えて", any other code an empty string.
/// </summary>
public class CommunityLabelConverter : IValueConverter
{
    private HomeViewModelHelper helper;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        helper ??= new HomeViewModelHelper();
        return helper.GetQuestionLabel(value as string);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
