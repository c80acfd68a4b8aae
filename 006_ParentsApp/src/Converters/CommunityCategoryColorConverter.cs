using System;
using System.Globalization;
using ParentsApp.ViewModelHelpers;

namespace ParentsApp.Converters;

/// <summary>
/// The colour of a community question category from its code, as on the home community cards.
/// A code without a colour gives null, the control's default colour.
/// </summary>
public class CommunityCategoryColorConverter : IValueConverter
{
    private HomeViewModelHelper helper;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        helper ??= new HomeViewModelHelper();
        return Color.TryParse(helper.GetQuestionCategoryColor(value as string), out Color color) ? color : null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
