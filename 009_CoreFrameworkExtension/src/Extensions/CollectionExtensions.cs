/*
 * Bulk add and remove helpers on ICollection<T>, most returning the same collection so calls can
 * be chained, plus null-aware log and emptiness checks.
 */
using System.Collections;
using System.Collections.Generic;

namespace Core.Framework.Extension.Extensions
{
    public static class CollectionExtensions
    {
        public static ICollection<T> AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items) collection.Add(item);

            return collection;
        }

        public static ICollection<T> AddRange<T>(this ICollection<T> collection, params T[] items)
        {
            foreach (var item in items) collection.Add(item);

            return collection;
        }

        /// <summary>
        /// Remove runs once per listed item, so each entry removes at most one match, and a value
        /// listed twice can remove two.
        /// </summary>
        public static ICollection<T> RemoveRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items) collection.Remove(item);

            return collection;
        }

        public static string FormatForLog<T>(this ICollection<T> collection)
        {
            // Only the count is written, so three items give "[3 items]" and no element values
            // appear.
            if (collection == null) return "null";

            return $"[{collection.Count} items]";
        }

        /// <summary>
        /// Copies source from fromIndex to the end and returns nothing; a fromIndex at or past
        /// source.Count adds nothing.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> target, IList<T> source, int fromIndex)
        {
            for (var i = fromIndex; i < source.Count; i++) target.Add(source[i]);
        }

        /// <summary>True for null or no items (e.g. an image's bytes not loaded yet).</summary>
        public static bool IsNullOrEmpty<T>(this ICollection<T> collection) => collection == null || collection.Count == 0;
    }
}
