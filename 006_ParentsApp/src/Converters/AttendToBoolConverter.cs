/*
 * Turns a school-year-and-style string into a bool for one-way binding: false when it equals the
 * not-taken style name or the default code, true for any other string.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Models.Types;

namespace ParentsApp.Converters
{
    public class AttendToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string currentSchoolYearAndStyle)
            {
                if (currentSchoolYearAndStyle == StyleType.NotTaken.Name || currentSchoolYearAndStyle == Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT)
                { // Default string from ParentsEnrollment
                    return false;
                }

                return true;
            }

            // Null and non-string values come back unchanged, not as a bool.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
