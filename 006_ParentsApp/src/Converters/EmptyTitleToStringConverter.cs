using System;
using System.Globalization;

namespace ParentsApp.Converters;

/// <summary>
/// A title that is null or empty is shown as "未設定"; any other title stays as it is.
/// </summary>
public class EmptyTitleToStringConverter : IValueConverter
{
    /// <summary>
    /// 未設定
    /// </summary>
    private const string NOTSET = "未設定";

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return string.IsNullOrEmpty(value as string) ? NOTSET : value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
