using System;
using System.Globalization;
using ParentsApp.Common;

namespace ParentsApp.Converters;

/// <summary>
/// Grey background for a child registered from the other app (not editable here); white otherwise.
/// </summary>
public class NonEditableFrameColorConverter : IValueConverter
{
    /// <summary>
    /// MaxLightGrayColor and WhiteColor of Colors.xaml.
    /// </summary>
    private static readonly Color NonEditableColor = Color.FromArgb("#F2F2F2");
    private static readonly Color EditableColor = Color.FromArgb("#FFFFFF");

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value as string == Const.REGISTER_STATUS_SHIMAKURA ? NonEditableColor : EditableColor;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
