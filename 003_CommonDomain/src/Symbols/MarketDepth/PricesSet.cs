/*
 * Wraps a price sequence so it can be enumerated in its own order and also checked for membership;
 * the hash set behind ContainsPrice is built lazily on the first lookup.
 */
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.MarketDepth
{
	public class PricesSet : IPricesSet
	{
		[NotNull]
		private readonly IEnumerable<decimal> _prices;

		[CanBeNull]
		private HashSet<decimal> _pricesHashSet;

		public PricesSet([NotNull] IEnumerable<decimal> prices)
		{
			_prices = prices;
		}

		[NotNull]
		private HashSet<decimal> PricesHashSet
		{
			get
			{
				// Copied once from the source and then reused, so later changes to a mutable
				// source show up in enumeration but not in ContainsPrice.
				return _pricesHashSet ?? (_pricesHashSet = new HashSet<decimal>(_prices));
			}
		}

		public IEnumerator<decimal> GetEnumerator()
		{
			return _prices.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public bool ContainsPrice(decimal price)
		{
			return PricesHashSet.Contains(price);
		}
	}
}
