using System;
using System.Globalization;

using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;


namespace ParentsApp.Converters;

/// <summary>
/// BoolToColorConverter
/// </summary>
public class BoolToColorConverter : IValueConverter
{
    /// <summary>
    /// Gets or sets the true color.
    /// </summary>
    /// <value>The true color.</value>
    public Color TrueColor { get; set; }

    /// <summary>
    /// Gets or sets the false color.
    /// </summary>
    /// <value>The false color.</value>
    public Color FalseColor { get; set; }

    /// <summary>
    /// Convert the specified value, targetType, parameter and culture.
    /// </summary>
    /// <param name="value">Value.</param>
    /// <param name="targetType">Target type.</param>
    /// <param name="parameter">Parameter.</param>
    /// <param name="culture">Culture.</param>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A direct cast, so null or a non-bool value throws.
        if ((bool)value == false)
        {
            return FalseColor;
        }

        return TrueColor;
    }

    /// <summary>
    /// Back the convert.
    /// </summary>
    /// <returns>The convert.</returns>
    /// <param name="value">Value.</param>
    /// <param name="targetType">Target type.</param>
    /// <param name="parameter">Parameter.</param>
    /// <param name="culture">Culture.</param>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Always false, whatever the colour is.
        return false;
    }
}
