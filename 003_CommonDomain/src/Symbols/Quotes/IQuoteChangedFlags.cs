/*
 * Reports which quote fields changed in one update and turns them into QuoteType flags.
 */
namespace Common.Domain.Symbols.Quotes {
	public interface IQuoteChangedFlags {
		bool WasBidChanged { get; }
		bool WasAskChanged { get; }
		bool WasHighChanged { get; }
		bool WasLowChanged { get; }
		bool WasOpenChanged { get; }
		bool WasAnyQuoteChanged { get; }
		QuoteType ToQuoteType();
	}
}
