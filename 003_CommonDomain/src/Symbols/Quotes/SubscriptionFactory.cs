using Common.Domain.Promises;

namespace Common.Domain.Symbols.Quotes
{
    public class SubscriptionFactory<TSubscriptionKey> : ISubscriptionFactory<TSubscriptionKey>
        where TSubscriptionKey : ISubscriptionKey
    {
        /// <summary>
        /// Without a promise, the subscription's event is an already-succeeded promise.
        /// </summary>
        public ISubscriptionWithEvent<TSubscriptionKey> Create(TSubscriptionKey subscriptionKey)
            => new SubscriptionWithEvent<TSubscriptionKey>(subscriptionKey);

        public ISubscriptionWithEvent<TSubscriptionKey> Create(TSubscriptionKey subscriptionKey,
            IPromise<PromiseResult> subscribedEvent) =>
            new SubscriptionWithEvent<TSubscriptionKey>(subscriptionKey, subscribedEvent);
    }
}
