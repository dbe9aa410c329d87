/*
 * Write side of a symbol. It sets bid and ask together with their trend, and sets open, high and
 * low. It recalculates the spread and readiness, and raises the quotes-changed event with flags.
 */
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;

namespace Common.Domain.Symbols {
	public interface IWritableSymbol : ISymbol {
		void RaiseQuotesChangedEvent(IQuoteChangedFlags quoteChangedFlags);
		void UpdateAsk(Quote newValue, TrendDirection trendDirection);
		void UpdateBid(Quote newValue, TrendDirection trendDirection);
		void UpdateOpen(decimal newValue);
		void UpdateHigh(decimal newValue);
		void UpdateLow(decimal newValue);
		void RecalculateSpread();
		void UpdateIsReady();
	}
}
