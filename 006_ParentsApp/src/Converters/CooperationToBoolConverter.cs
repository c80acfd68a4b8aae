using System;
using System.Globalization;
using ParentsApp.Common;

namespace ParentsApp.Converters;

/// <summary>
/// True when a child's registration status is "member information linked".
/// </summary>
public class CooperationToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value as string == Const.REGISTER_STATUS_MEMBER;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
