/*
 * Carries one spot update of a symbol and the set of prices it changed. A price field is null when
 * the event left it out. The changed set can be converted into QuoteType flags.
 */
namespace Common.Domain.Symbols.Quotes
{
    /// <summary>One spot event of the feed: the prices that it carries (null: not in the event).</summary>
    public class SpotQuote : ISpotQuote
    {
        public SpotQuote(long symbolId, decimal? bid, decimal? ask, decimal? open, decimal? high, decimal? low, long? timestamp)
        {
            SymbolId = symbolId;
            Bid = bid;
            Ask = ask;
            Open = open;
            High = high;
            Low = low;
            Timestamp = timestamp;
        }

        public long SymbolId { get; }
        public decimal? Ask { get; }
        public decimal? Bid { get; }
        public decimal? Open { get; }
        public decimal? High { get; }
        public decimal? Low { get; }
        public long? Timestamp { get; }
    }

    /// <summary>Which prices a spot event changed.</summary>
    public class QuoteChangedFlags : IQuoteChangedFlags
    {
        public bool WasBidChanged { get; set; }
        public bool WasAskChanged { get; set; }
        public bool WasHighChanged { get; set; }
        public bool WasLowChanged { get; set; }
        public bool WasOpenChanged { get; set; }
        /// <summary>
        /// True when at least one of the five prices changed.
        /// </summary>
        public bool WasAnyQuoteChanged => WasBidChanged || WasAskChanged || WasHighChanged || WasLowChanged || WasOpenChanged;

        /// <summary>
        /// Each changed price contributes its flag and each unchanged one contributes 0, so with
        /// only bid and ask changed the result is Bid | Ask.
        /// </summary>
        public QuoteType ToQuoteType() =>
            (WasBidChanged ? QuoteType.Bid : 0) | (WasAskChanged ? QuoteType.Ask : 0) | (WasHighChanged ? QuoteType.High : 0)
            | (WasLowChanged ? QuoteType.Low : 0) | (WasOpenChanged ? QuoteType.Open : 0);
    }
}
