/*
 * Sends the server's start and stop requests for spot quotes and tracks which symbols are
 * subscribed. A symbol counts as subscribed only after the server confirms it, and it stops
 * counting as soon as unsubscribing begins. A dropped connection empties the set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// Asks the trading server to start and stop the spot events of symbols (SpotQuoteSubscriptionManager counts who
    /// needs them) and knows which symbols are subscribed; a dropped connection forgets them all.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IQuoteSubscriptionService), typeof(IIsSymbolSubscribedProvider))]
    public class QuoteSubscriptionService : IQuoteSubscriptionService, IIsSymbolSubscribedProvider
    {
        private readonly IServerCommunicator _communicator;
        private readonly HashSet<long> _subscribed = new HashSet<long>();

        public QuoteSubscriptionService(IServerCommunicator communicator)
        {
            _communicator = communicator;
            _communicator.IsReadyChanged += () =>
            {
                if (!_communicator.IsReady)
                    _subscribed.Clear();
            };
        }

        /// <summary>Raised with the ids once the server confirmed the subscription.</summary>
        public event Action<long[]> Subscribed;

        /// <summary>
        /// The provider interface's event is backed by its own delegate, which keeps its listeners
        /// apart from the public Subscribed event; both are raised on each confirmation.
        /// </summary>
        event Action<IEnumerable<long>> IIsSymbolSubscribedProvider.Subscribed
        {
            add => _subscribedIds += value;
            remove => _subscribedIds -= value;
        }

        private Action<IEnumerable<long>> _subscribedIds;

        public bool IsSubscribed(long symbolId) => _subscribed.Contains(symbolId);

        public void SubscribeTo(long[] newSymbolIds)
        {
            var request = new ProtoSubscribeSpotQuotesReq();
            request.SymbolId.AddRange(newSymbolIds);
            _communicator.SendRequest<ProtoSubscribeSpotQuotesRes>(request, _ =>
            {
                // Added only in the response callback, so IsSubscribed stays false while the
                // request is in flight.
                _subscribed.UnionWith(newSymbolIds);
                Subscribed.Raise(newSymbolIds);
                _subscribedIds.Raise(newSymbolIds);
            });
        }

        public void UnsubscribeFrom(long[] unusedSymbolIds)
        {
            // Removed before the request is sent; nothing waits for the response.
            _subscribed.ExceptWith(unusedSymbolIds);
            var request = new ProtoUnsubscribeSpotQuotesReq();
            request.SymbolId.AddRange(unusedSymbolIds);
            _communicator.SendRequest<ProtoUnsubscribeSpotQuotesRes>(request, _ => { });
        }
    }
}
