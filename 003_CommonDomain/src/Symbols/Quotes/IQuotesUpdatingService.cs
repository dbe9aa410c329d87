/*
 * Initializes quote updating on demand and raises events before and after quotes change.
 */
using System;

namespace Common.Domain.Symbols.Quotes {
	public interface IQuotesUpdatingService {
		void EnsureInitialized();
		event Action<ISpotQuote> BeforeQuotesChanged;
		event Action<AfterQuotesChangedEventArgs> AfterQuotesChanged;
	}
}
