/*
 * Read-only view of the depth levels of a symbol, with events for when they are updated or
 * cleared.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Symbols.MarketDepth {
	public interface IMarketDepthItemsSource {
		IEnumerable<IMarketDepthItemModel> MarketDepthItems { get; }
		ISymbol SymbolModel { get; }
		event Action MarketDepthUpdated;
		event Action MarketDepthCleared;
	}
}
