/*
 * Builds SubscriptionWithEvent objects for a key type. The key-only overload yields a subscription
 * whose SubscribedEvent is already completed with Success. The other overload takes the caller's
 * promise, such as one still waiting for server confirmation.
 */
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Quotes
{
    public class SubscriptionFactory<TSubscriptionKey> : ISubscriptionFactory<TSubscriptionKey>
        where TSubscriptionKey : ISubscriptionKey
    {
        public ISubscriptionWithEvent<TSubscriptionKey> Create(TSubscriptionKey subscriptionKey)
            => new SubscriptionWithEvent<TSubscriptionKey>(subscriptionKey);

        public ISubscriptionWithEvent<TSubscriptionKey> Create(TSubscriptionKey subscriptionKey,
            IPromise<PromiseResult> subscribedEvent) =>
            new SubscriptionWithEvent<TSubscriptionKey>(subscriptionKey, subscribedEvent);
    }
}

namespace Common.Domain.Symbols.Quotes
{
    /// <summary>The spot quotes' subscriptions (SpotQuoteSubscriptionManager): the factory closed over their key, for the container.</summary>
    [Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.Singleton, typeof(ISubscriptionFactory<SymbolSubscriptionKey>))]
    public class SymbolSubscriptionFactory : SubscriptionFactory<SymbolSubscriptionKey>
    {
    }
}
