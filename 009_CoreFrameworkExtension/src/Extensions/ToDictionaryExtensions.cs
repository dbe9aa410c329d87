using System;
using System.Collections.Generic;

namespace Core.Framework.Extension.Extensions
{
    public static class ToDictionaryExtensions
    {
        /// <summary>
        /// A dictionary of the items; when two items give one key, resolveCollision(key, value so far, new value) picks the value kept.
        /// </summary>
        public static Dictionary<TKey, TValue> ToDictionary<TSource, TKey, TValue>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector,
            Func<TSource, TValue> valueSelector, Func<TKey, TValue, TValue, TValue> resolveCollision)
        {
            var dictionary = new Dictionary<TKey, TValue>();
            foreach (var item in source)
            {
                var key = keySelector(item);
                var value = valueSelector(item);
                dictionary[key] = dictionary.TryGetValue(key, out var existing) ? resolveCollision(key, existing, value) : value;
            }

            return dictionary;
        }
    }
}
