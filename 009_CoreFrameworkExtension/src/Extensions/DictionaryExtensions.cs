using System;
using System.Collections.Generic;

namespace Core.Framework.Extension.Extensions
{
	public static class DictionaryExtensions
	{
		/// <summary>
		/// The value under the key, or the type's default when the key is absent.
		/// </summary>
		public static TValue GetItemOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
		{
			return dictionary.TryGetValue(key, out var value) ? value : default;
		}

		/// <summary>
		/// The value under the key; when absent, the one <paramref name="create"/> gives is added first.
		/// </summary>
		public static TValue GetOrCreateItem<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TValue> create)
		{
			if (!dictionary.TryGetValue(key, out var value))
			{
				value = create();
				dictionary.Add(key, value);
			}

			return value;
		}
	}
}
