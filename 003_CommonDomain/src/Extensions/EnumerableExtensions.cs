/*
 * LINQ helpers limited to reference types, where finding no match yields null, plus a lazy filter
 * that keeps the first item for each key.
 */
namespace Common.Domain.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class EnumerableExtensions
    {
        public static T SingleOrNull<T>(this IEnumerable<T> enumerable, Func<T, bool> predicate) where T : class
        {
            // SingleOrDefault still throws InvalidOperationException when more than one element
            // matches.
            return enumerable.SingleOrDefault(predicate);
        }

        public static T FirstOrNull<T>(this IEnumerable<T> enumerable, Func<T, bool> predicate) where T : class
        {
            return enumerable.FirstOrDefault(predicate);
        }

        [Obsolete("Can be safely replaced with linq System.Linq.Enumerable.DistinctBy method")]
        public static IEnumerable<TSource> DistinctByObsolete<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            HashSet<TKey> seenKeys = new HashSet<TKey>();
            foreach (TSource item in source)
            {
                // HashSet.Add returns false for a key already seen, so only the first item with
                // each key is yielded, in source order. Nothing runs until the result is
                // enumerated.
                if (seenKeys.Add(keySelector(item)))
                {
                    yield return item;
                }
            }
        }
    }
}
