namespace Common.Domain.Symbols.MarketDepth
{
	/// <summary>
	/// Provides an information about changed correlated to <see cref="IMarketDepthModel"/> entities
	/// </summary>
	public readonly struct DepthQuote
	{
		/// <summary>
		/// EntryId links a quote to its book item, and reusing it replaces that item.
		/// </summary>
		public DepthQuote(ulong entryId, decimal price, decimal size)
		{
			EntryId = entryId;
			Price = price;
			Size = size;
		}

		/// <summary>
		/// ID of quote entry correlated to <see cref="IMarketDepthItemModel"/> ID
		/// </summary>
		public ulong EntryId { get; }

		/// <summary>
		/// Price which represent quote factors for <see cref="IMarketDepthItemModel"/>
		/// </summary>
		public decimal Price { get; }

		/// <summary>
		/// Size which represent quote volume for <see cref="IMarketDepthItemModel"/>
		/// </summary>
		public decimal Size { get; }
	}
}
