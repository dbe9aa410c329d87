/*
 * Handle given to subscribers. It carries the key and a promise for when the subscription is
 * confirmed, and its Unsubscribe raises Unsubscribed with itself and the key only once, so the
 * owner can release what the key holds.
 */
using System;
using Common.Domain.Promises;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Symbols.Quotes
{
    public class SubscriptionWithEvent<TSubscriptionKey> : ISubscriptionWithEvent<TSubscriptionKey>
        where TSubscriptionKey : ISubscriptionKey
    {
        private readonly TSubscriptionKey _subscriptionKey;
        private bool _wasUnsubscribed;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SubscriptionWithEvent");

        public SubscriptionWithEvent(TSubscriptionKey subscriptionKey)
        {
            _subscriptionKey = subscriptionKey;
            // Already completed with Success, for subscriptions that need no confirmation.
            SubscribedEvent = new Promise<PromiseResult>(PromiseResult.Success);
        }

        public SubscriptionWithEvent(TSubscriptionKey subscriptionKey, IPromise<PromiseResult> subscribedEvent)
        {
            _subscriptionKey = subscriptionKey;
            SubscribedEvent = subscribedEvent;
        }

        public IPromise<PromiseResult> SubscribedEvent { get; }

        public void Unsubscribe()
        {
            ThreadAssert.IsMain();

            // A second call only logs a development error; the owner is not notified again, so
            // counts are not released twice.
            if (_wasUnsubscribed)
            {
                var message = $"Could not unsubscribe second time from [{typeof(TSubscriptionKey)}] with event: [{SubscribedEvent.GetType()}] and id: {_subscriptionKey.GetStringRepresentationForLogger()}";
                _logger.DevError(message);
                return;
            }

            // The flag is set before raising, so a handler that calls Unsubscribe again takes the
            // logging path.
            _wasUnsubscribed = true;
            Unsubscribed.Raise(this, _subscriptionKey);
        }

        public event Action<ISubscriptionWithEvent<TSubscriptionKey>, TSubscriptionKey> Unsubscribed;
    }
}
