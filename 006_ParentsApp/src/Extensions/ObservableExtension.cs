/*
 * Copies any sequence into a new ObservableCollection, adding items one by one in enumeration
 * order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ParentsApp.Extensions
{
    public static class ObservableExtension
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            var collection = new ObservableCollection<T>();
            // A null source throws here; an empty one gives an empty collection.
            foreach (var item in source)
            {
                collection.Add(item);
            }
            return collection;
        }
    }
}
