using System.Collections.Generic;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth
{
	/// <summary>
	/// Represents an aggegated market depth item collection with ability for sorting
	/// </summary>
	public class AggregatedMarketDepthItemModelSortedCollection
	{
		/// <summary>
		/// Lookup by entry ID lets removals find an item's price without scanning the price levels.
		/// </summary>
		private readonly Dictionary<ulong, MarketDepthItemModel> _marketDepthItemsByIds;

		/// <summary>
		/// Price order comes from the comparer passed in, so the same collection serves both sides
		/// of the book.
		/// </summary>
		private readonly SortedDictionary<decimal, IAggregatedMarketDepthItemModel> _marketDepthItemsSortedByPrice;

		public AggregatedMarketDepthItemModelSortedCollection(IComparer<decimal> pricesComparer)
		{
			_marketDepthItemsSortedByPrice = new SortedDictionary<decimal, IAggregatedMarketDepthItemModel>(pricesComparer);
			_marketDepthItemsByIds = new Dictionary<ulong, MarketDepthItemModel>();
		}

		public IEnumerable<IAggregatedMarketDepthItemModel> Items => _marketDepthItemsSortedByPrice.Values;

		public bool HasItems => _marketDepthItemsSortedByPrice.Count > 0;

		/// <summary>
		/// Clear all items from collection
		/// </summary>
		public void Clear()
		{
			_marketDepthItemsSortedByPrice.Clear();
			_marketDepthItemsByIds.Clear();
		}

		/// <summary>
		/// Add market depth item model to collection
		/// </summary>
		/// <param name="item">Market depth item model for adding</param>
		public void Add(MarketDepthItemModel item)
		{
			var price = item.Price.Value;
			if (_marketDepthItemsSortedByPrice.ContainsKey(price))
				_marketDepthItemsSortedByPrice[price].Add(item);
			else
			{
				_marketDepthItemsSortedByPrice.Add(price, new AggregatedMarketDepthItemModel(item));
			}

			_marketDepthItemsByIds[item.Id] = item;
		}

		/// <summary>
		/// Remove market depth item model entity by ID
		/// </summary>
		/// <param name="entryId">ID of market depth item model</param>
		/// <returns>Removed item if it exist, or null if market depth item model for entryId doesn't contain</returns>
		public MarketDepthItemModel Remove(ulong entryId)
		{
			var item = _marketDepthItemsByIds.GetItemOrDefault(entryId);
			if (item == null)
				return null;
			_marketDepthItemsByIds.Remove(entryId);
			var price = item.Price.Value;
			if (_marketDepthItemsSortedByPrice.ContainsKey(price))
			{
				var collectionItem = _marketDepthItemsSortedByPrice[price];
				// The last item at a price removes the whole level rather than leaving an empty
				// aggregate.
				if (collectionItem.Count > 1)
					collectionItem.Remove(item);
				else
					_marketDepthItemsSortedByPrice.Remove(price);
			}

			return item;
		}
	}
}
