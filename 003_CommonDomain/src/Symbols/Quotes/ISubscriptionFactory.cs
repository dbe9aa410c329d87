/*
 * Creates keyed subscriptions that raise an event when unsubscribed; one overload is given an
 * existing subscribed promise.
 */
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Quotes {
	public interface ISubscriptionFactory<TSubscriptionKey> where TSubscriptionKey : ISubscriptionKey {
		ISubscriptionWithEvent<TSubscriptionKey> Create(TSubscriptionKey subscriptionKey);
		ISubscriptionWithEvent<TSubscriptionKey> Create(TSubscriptionKey subscriptionKey, IPromise<PromiseResult> subscribedEvent);
	}
}
