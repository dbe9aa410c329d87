using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth
{
	/// <summary>
	/// Represents an aggregation of market depth items with the same prices
	/// </summary>
	public class AggregatedMarketDepthItemModel : IAggregatedMarketDepthItemModel
	{
		/// <summary>
		/// All items here share one price; Price is taken from the first item added.
		/// </summary>
		private readonly IList<MarketDepthItemModel> _marketDepthItemModels = new List<MarketDepthItemModel>();

		/// <summary>
		/// Constructor for aggregated item model
		/// </summary>
		/// <param name="item">Market depth item model for aggregate</param>
		/// <exception cref="ArgumentException">If trying to construct from null item</exception>
		public AggregatedMarketDepthItemModel(MarketDepthItemModel item)
		{
			if (item == null)
				throw new ArgumentException();
			_marketDepthItemModels.Add(item);
			Price = _marketDepthItemModels.First().Price;
			UpdateVolume();
		}

		/// <summary>
		/// Volume from aggregated market depth models
		/// </summary>
		public decimal Volume { get; private set; }

		/// <summary>
		/// Representation of price from market depth model
		/// </summary>
		public Quote Price { get; }

		/// <summary>
		/// Count of aggregated market depth items
		/// </summary>
		public int Count => _marketDepthItemModels.Count;

		/// <summary>
		/// Add an item of the same price to the aggregation with recalculation of volume
		/// </summary>
		/// <param name="item">Market depth item model to add</param>
		public void Add(MarketDepthItemModel item)
		{
			_marketDepthItemModels.Add(item);
			UpdateVolume();
		}

		/// <summary>
		/// Remove item from collection of aggregation with recalculation of volume
		/// </summary>
		/// <param name="item">Market depth item model to remove</param>
		public void Remove(MarketDepthItemModel item)
		{
			_marketDepthItemModels.Remove(item);
			UpdateVolume();
		}

		private void UpdateVolume()
		{
			Volume = _marketDepthItemModels.Sum(item => item.Volume);
		}
	}
}
