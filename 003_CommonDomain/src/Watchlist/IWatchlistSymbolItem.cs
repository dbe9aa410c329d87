using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.ValueSources;

namespace Common.Domain.Watchlist
{
	/// <summary>
	/// One row of the watchlist: a cached snapshot or a live symbol, with its prices, daily change and state.
	/// </summary>
	public interface IWatchlistSymbolItem : IDisposable
	{
		Quote? Bid { get; }
		Quote? Ask { get; }
		Quote? High { get; }
		Quote? Low { get; }
		string Name { get; }
		IValueSourcePerDependency<PriceDeviation?> DailyChange { get; }
		SymbolState SymbolState { get; }
		TrendDirection AskDirection { get; }
		TrendDirection BidDirection { get; }
		DigitsInfo DigitsInfo { get; }
		int SortOrder { get; set; }

		event Action SymbolStateChanged;
		event Action<IQuoteChangedFlags> QuotesChanged;
		event Action AskDirectionChanged;
		event Action BidDirectionChanged;

		/// <summary>The live symbol behind the item; null for a cached one.</summary>
		ISymbol TryGetSymbolModel();
	}

	/// <summary>Holds the item shown for one symbol; the item is swapped when the live symbol arrives.</summary>
	public interface IWatchlistSymbolWrapper : IDisposable
	{
		IWatchlistSymbolItem WatchlistSymbolItem { get; }

		event Action SymbolItemChanged;
	}
}
