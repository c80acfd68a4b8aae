/*
 * Picks one of two configured objects by comparing a bound double against a threshold. The
 * threshold comes in the parameter as an operator character followed by a number. With "> 10",
 * 12.5 gives TrueObject and 10 gives FalseObject. Values that are not doubles pass through
 * unchanged.
 */
using System;
using System.Globalization;

namespace ParentsApp.Converters;

public class ThresholdToObjectConverter<T> : IValueConverter
{
    public T TrueObject { get; set; }
    public T FalseObject { get; set; }

    public object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is double)
        {
            string param = parameter as string;
            char signChar = param[0];
            // The number after the operator is parsed with invariant culture, so "<0.5" compares
            // against 0.5 and a decimal point is expected, not a comma.
            double getNumber = double.Parse(param.Substring(1).Trim(), CultureInfo.InvariantCulture);

            switch (signChar)
            {
                case '<':
                    return (double)value < getNumber ? TrueObject : FalseObject;
                case '>':
                    return (double)value > getNumber ? TrueObject : FalseObject;
                case '=':
                    return (double)value == getNumber ? TrueObject : FalseObject;
                default:
                    // Any first character other than <, > or = selects FalseObject.
                    return FalseObject;
            }
        }
        return value;
    }

    public object ConvertBack(object value, Type targetType, object? parameter, CultureInfo cultrue)
    {
        return 0;
    }
}
