/*
 * Callback receiving a symbol and the flags for which of its quote fields changed.
 */
namespace Common.Domain.Symbols.Quotes {
	public interface IQuotesChangedListener {
		void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags);
	}
}
