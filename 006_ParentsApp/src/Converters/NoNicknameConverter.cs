using System;
using System.Globalization;
using ParentsApp.Common;

namespace ParentsApp.Converters;

/// <summary>
/// A nickname that is null or empty is shown as "未設定"; any other nickname stays as it is.
/// </summary>
public class NoNicknameConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return string.IsNullOrEmpty(value as string) ? Const.CHILD_NOTSET : value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
