namespace Common.Domain.Symbols.Quotes
{
	/// <summary>
	/// A spot quote once it has been applied to its symbol, with which of the symbol's prices changed.
	/// </summary>
	public class AfterQuotesChangedEventArgs
	{
		public AfterQuotesChangedEventArgs(ISpotQuote spotQuote, IQuoteChangedFlags quoteChangedFlags)
		{
			SpotQuote = spotQuote;
			QuoteChangedFlags = quoteChangedFlags;
		}

		public ISpotQuote SpotQuote { get; }
		public IQuoteChangedFlags QuoteChangedFlags { get; }
	}
}
