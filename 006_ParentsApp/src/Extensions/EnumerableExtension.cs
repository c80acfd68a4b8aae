using System;
using System.Collections.Generic;

namespace ParentsApp.Extensions
{
    public static class EnumerableExtension
    {
        /// <summary>
        /// Runs the action on each item in order; a null source throws.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }
    }
}
