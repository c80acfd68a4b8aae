using System;
using System.Globalization;
using ParentsApp.Common;

namespace ParentsApp.Converters;

/// <summary>
/// False once a child's member information is linked; true for every other registration status.
/// </summary>
public class CooperationCompletedToInverseBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value as string != Const.REGISTER_STATUS_MEMBER;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
