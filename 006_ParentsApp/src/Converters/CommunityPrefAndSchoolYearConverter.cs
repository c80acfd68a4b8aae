using System;
using System.Globalization;
using ParentsApp.ViewModelHelpers;

namespace ParentsApp.Converters;

/// <summary>
/// The poster line of a community question from its bindings Pref, Grade and AccountCtg, as on
/// the home community cards: "prefecture｜grade", the grade alone without a prefecture, or the
/// editorial office's name for account category "04".
/// </summary>
public class CommunityPrefAndSchoolYearConverter : IMultiValueConverter
{
    private HomeViewModelHelper helper;

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values == null || values.Length < 3)
        {
            return string.Empty;
        }

        helper ??= new HomeViewModelHelper();
        var prefectureAndChildInfo = helper.GetPrefectureAndChildInfo(values[0] as string, values[1] as string, values[2] as string);
        // An ASCII bar is replaced with a full-width bar for display, as the home cards do.
        return prefectureAndChildInfo?.Replace("|", "｜");
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
