using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace ParentsApp.Converters;

/// <summary>
/// The entries of a dictionary as an ObservableCollection for an ItemsSource; each item is a
/// KeyValuePair, so item templates bind Key and Value. A null value gives an empty collection.
/// </summary>
public class DictionaryToObservableCollectionConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is IEnumerable entries)
        {
            return new ObservableCollection<object>(entries.Cast<object>());
        }
        return new ObservableCollection<object>();
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
