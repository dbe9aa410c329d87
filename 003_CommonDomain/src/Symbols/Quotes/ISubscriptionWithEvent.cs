/*
 * Subscription that raises Unsubscribed with itself and its key; the key type is covariant.
 */
using System;

namespace Common.Domain.Symbols.Quotes {
	public interface ISubscriptionWithEvent<out TSubscriptionKey> : ISubscription {
		event Action<ISubscriptionWithEvent<TSubscriptionKey>, TSubscriptionKey> Unsubscribed;
	}
}
