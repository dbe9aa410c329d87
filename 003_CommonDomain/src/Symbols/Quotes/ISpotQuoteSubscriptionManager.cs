/*
 * Subscribes to spot quotes for a group of symbols and lists the subscribed symbols.
 */
using System.Collections.Generic;

namespace Common.Domain.Symbols.Quotes {
	public interface ISpotQuoteSubscriptionManager {
		ISubscription SubscribeToSymbols(IEnumerable<ISymbol> symbols);
		IList<ISymbol> GetSubscribedSymbols();
	}
}
