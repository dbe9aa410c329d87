/*
 * Declares the store of saved watchlist symbol snapshots and the factories that turn a snapshot,
 * or a live symbol from the server, into a watchlist item or wrapper.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;

namespace Common.Domain.Watchlist
{
	/// <summary>The saved snapshots of the watchlist symbols, one per symbol name.</summary>
	public interface IWatchlistSymbolsCacheRepository
	{
		IEnumerable<WatchlistSymbolMemento> Items { get; }
		void Clear();
		WatchlistSymbolMemento GetMemento(ISymbol symbol);
	}

	public interface IWatchlistSymbolItemFactory
	{
		IWatchlistSymbolItem CreateCachedSymbol(WatchlistSymbolMemento memento);
		IWatchlistSymbolItem CreateServerSymbol(ISymbol symbolModel);
	}

	public interface IWatchlistSymbolWrapperFactory
	{
		IWatchlistSymbolWrapper Create(WatchlistSymbolMemento memento);
	}
}
