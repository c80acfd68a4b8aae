/*
 * Pulls the target URL string out of WebView navigating event arguments, so a binding receives
 * only the address. Any other value throws ArgumentException, and converting back is not
 * supported.
 */
using System;

namespace ParentsApp.Converters;

public class WebNavigatingEventArgsConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
  {
    if (!(value is WebNavigatingEventArgs))
    {
      throw new ArgumentException("Expected WebNavigatingEventArgs as value", "value");
    }

    return ((WebNavigatingEventArgs)value).Url;
  }

  public object ConvertBack(object value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
  {
    throw new NotSupportedException();
  }
}
