using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth
{
	/// <summary>
	/// Represents an model of market depth item
	/// </summary>
	public sealed class MarketDepthItemModel
	{
		/// <summary>
		/// Immutable book entry; the price is fixed, so an entry whose price changes must be
		/// removed and added again.
		/// </summary>
		public MarketDepthItemModel(decimal volume, Quote price, ulong id)
		{
			Volume = volume;
			Price = price;
			Id = id;
		}

		/// <summary>
		/// ID of market depth item model
		/// </summary>
		public ulong Id { get; }

		/// <summary>
		/// Volume of market depth item model
		/// </summary>
		public decimal Volume { get; }

		/// <summary>
		/// Price of market depth item model
		/// </summary>
		public Quote Price { get; }
	}
}
