/*
 * Declares the calls that copy a watchlist item's changing values into its saved snapshot, one
 * call per value: prices, daily high and low, sort position, daily change and symbol state.
 */
using Common.Domain.Symbols;

namespace Common.Domain.Watchlist
{
	/// <summary>Writes the live values of watchlist items into their saved snapshots.</summary>
	public interface IWatchlistSymbolsCacheService
	{
		void UpdateBid(IWatchlistSymbolItem watchlistSymbolItem, decimal bid);
		void UpdateAsk(IWatchlistSymbolItem watchlistSymbolItem, decimal ask);
		void UpdateHigh(IWatchlistSymbolItem watchlistSymbolItem, decimal high);
		void UpdateLow(IWatchlistSymbolItem watchlistSymbolItem, decimal low);
		void UpdateSortOrder(IWatchlistSymbolItem watchlistSymbolItem, int sortOrder);
		void UpdateDailyChange(IWatchlistSymbolItem watchlistSymbolItem, decimal priceDeviationInPips, decimal priceDeviationInPercentage);
		void UpdateSymbolStatus(IWatchlistSymbolItem watchlistSymbolItem, SymbolState symbolState);
	}
}
