/*
 * Current bid, ask, open, high, low and spread of a symbol, each nullable, plus trend directions
 * and received flags for bid and ask; changes go to listeners and also as QuoteType flags.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Symbols.Trend;

namespace Common.Domain.Symbols.Quotes {
	public interface ISymbolQuotes {
		Quote? Bid { get; }
		Quote? Ask { get; }
		decimal? Open { get; }
		Quote? High { get; }
		Quote? Low { get; }
		decimal? Spread { get; }
		TrendDirection AskDirection { get; }
		TrendDirection BidDirection { get; }
		bool IsBidReceived { get; }
		bool IsAskReceived { get; }
		IEvent<IQuotesChangedListener> QuotesChangedEvent { get; }
		event Action<QuoteType> QuotesChanged;
	}
}
