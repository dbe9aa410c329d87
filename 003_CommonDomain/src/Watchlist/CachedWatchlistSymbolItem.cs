/*
 * Holds a fixed snapshot of one watchlist row, built from plain cached numbers for use where no
 * live symbol model exists. The constructor turns each price into a quote using the digit and pip
 * settings, and wraps the daily change in a constant value source. After construction only
 * SortOrder can change, and no symbol model is linked.
 */
using System;
using Common.Domain.CId.Watchlist;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.ValueSources;

namespace Common.Domain.Watchlist
{
	public sealed class CachedWatchlistSymbolItem : IWatchlistSymbolItem
	{
		public CachedWatchlistSymbolItem(string name, SymbolState symbolState, int digits, int pipPosition, 
			decimal dailyChangeInPips, decimal dailyChangeInPercentage, decimal high, decimal low, 
			decimal bid, decimal ask, int sortOrder)
		{
			Name = name;
			// Built first because every ToQuote call below needs it for its precision.
			DigitsInfo = new DigitsInfo(digits, pipPosition);
			High = high.ToQuote(DigitsInfo);
			Low = low.ToQuote(DigitsInfo);
			Ask = ask.ToQuote(DigitsInfo);
			Bid = bid.ToQuote(DigitsInfo);
			DailyChange = new ConstantValueSource<PriceDeviation?>(new PriceDeviation(dailyChangeInPips, dailyChangeInPercentage));
			SymbolState = symbolState;

			// A snapshot has no earlier quote to compare against, so both trends start as Same.
			AskDirection = TrendDirection.Same;
			BidDirection = TrendDirection.Same;
			SortOrder = sortOrder;
		}

		public Quote? Bid { get; }
		public Quote? Ask { get; }
		public Quote? High { get; }
		public Quote? Low { get; }
		public string Name { get; }

		public IValueSourcePerDependency<PriceDeviation?> DailyChange { get; }
		public SymbolState SymbolState { get; }

		public event Action SymbolStateChanged;
		public TrendDirection AskDirection { get; }
		public TrendDirection BidDirection { get; }
		public DigitsInfo DigitsInfo { get; }

		public int SortOrder { get; set; }
		public event Action<IQuoteChangedFlags> QuotesChanged;
		public event Action AskDirectionChanged;
		public event Action BidDirectionChanged;

		public ISymbol? TryGetSymbolModel()
		{
			return null;
		}

		public void Dispose()
		{
		}
	}
}
