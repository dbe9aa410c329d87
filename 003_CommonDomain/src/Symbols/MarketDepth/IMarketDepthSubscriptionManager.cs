/*
 * Manages depth subscriptions by symbol id, with an option to force a subscription. It can suspend
 * and resume subscriptions. Events report batches of subscribed and unsubscribed ids, forced
 * subscriptions, and suspension changes.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth {
	public interface IMarketDepthSubscriptionManager : IMarketDepthSubscriptionManagerBase {
		ISubscription Subscribe(long symbolId, bool isForced = false);

		void SuspendSubscriptions();

		void ResumeSubscriptions();

		event Action<long[]> SubscribedToSymbols;
		event Action<long[]> UnsubscribedFromSymbols;
		event Action<long> SymbolSubscriptionForced;
		event Action SubscriptionsSuspended;
		event Action SubscriptionsResumed;
	}
}
