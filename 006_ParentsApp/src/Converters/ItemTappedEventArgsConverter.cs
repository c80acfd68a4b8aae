using System;

namespace ParentsApp.Converters;

public class ItemTappedEventArgsConverter : IValueConverter
{
  public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
  {
    // Any value other than ItemTappedEventArgs throws instead of returning null.
    if (!(value is ItemTappedEventArgs))
    {
      throw new ArgumentException("Expected ItemTappedEventArgs as value", "value");
    }

    // Returns the tapped item, which the command receives as its parameter.
    return ((ItemTappedEventArgs)value).Item;
  }

  public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
  {
    throw new NotSupportedException();
  }
}
