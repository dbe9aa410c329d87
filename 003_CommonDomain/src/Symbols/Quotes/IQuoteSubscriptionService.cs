/*
 * Subscribes and unsubscribes quotes by arrays of symbol ids, and announces the subscribed ids.
 */
using System;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Quotes {
	public interface IQuoteSubscriptionService {
		void SubscribeTo(long[] newSymbolIds);
		void UnsubscribeFrom(long[] unusedSymbolIds);
		event Action<long[]> Subscribed;
	}
}
