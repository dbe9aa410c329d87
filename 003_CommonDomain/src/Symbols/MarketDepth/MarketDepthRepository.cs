/*
 * Keeps the order books of symbols and the server subscriptions that feed them.
 * MarketDepthRepository creates one model per symbol and side on first request, splits each depth
 * event into bid and ask quotes, and hands them to the models that already exist.
 * MarketDepthSubscriptionManager counts the subscribers of each symbol, so the server is asked to
 * start depth once and to stop after the last subscriber leaves. Both follow the connection's
 * ready state. A drop empties the books, and the manager forgets its counts and moves to a new
 * context, so older subscriptions no longer count down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Symbols.Quotes;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth
{
    /// <summary>
    /// The market depth of the symbols: the trading server's depth events (ProtoDepthEvent: an entry with a bid price
    /// is a bid, with an ask price an ask) written into one model a side, bids from the highest price down, asks from
    /// the lowest up. Ready while the trading connection is; a dropped connection clears them.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IMarketDepthRepository), typeof(MarketDepthRepository))]
    public class MarketDepthRepository : ReadyStatusProviderBase, IMarketDepthRepository
    {
        private readonly IServerCommunicator _communicator;
        /// <summary>
        /// Keyed by symbol id and side, so a symbol has at most one bid model and one ask model;
        /// entries are never removed here.
        /// </summary>
        private readonly Dictionary<(long, MarketDepthQuoteType), MarketDepthModel> _models = new Dictionary<(long, MarketDepthQuoteType), MarketDepthModel>();

        public MarketDepthRepository(IServerCommunicator communicator)
        {
            _communicator = communicator;
            _communicator.RegisterCallback<ProtoDepthEvent>((depth, _) => OnDepth(depth));
            _communicator.IsReadyChanged += () =>
            {
                IsReady = _communicator.IsReady;
                // Books are emptied but the models stay, so holders keep the same object across a
                // reconnect.
                if (!IsReady)
                    foreach (var model in _models.Values)
                        model.ClearMarketDepth();
            };
            // Takes the state once at construction; the handler above covers later changes.
            IsReady = _communicator.IsReady;
        }

        public IMarketDepthModel GetMarketDepthForSymbol(ISymbol symbol, MarketDepthQuoteType marketDepthQuoteType)
        {
            // Bids sort with a reversed comparer, so 1.3 comes before 1.2; asks use the default
            // ascending order.
            if (!_models.TryGetValue((symbol.Id, marketDepthQuoteType), out var model))
                _models[(symbol.Id, marketDepthQuoteType)] = model = new MarketDepthModel(symbol,
                    marketDepthQuoteType == MarketDepthQuoteType.Bid ? Comparer<decimal>.Create((a, b) => b.CompareTo(a)) : Comparer<decimal>.Default);
            return model;
        }

        private void OnDepth(ProtoDepthEvent depth)
        {
            var deleted = depth.DeletedQuotes ?? Array.Empty<ulong>();
            // An entry is a bid when its bid price is non-zero and an ask when its ask price is,
            // so one carrying both goes to both sides. Sizes come in hundredths: 150000 becomes
            // 1500.
            var bids = depth.NewQuotes.Where(q => q.Bid != 0).Select(q => new DepthQuote(q.Id, q.Bid / QuotesUpdatingService.PriceScale, q.Size / 100m)).ToArray();
            var asks = depth.NewQuotes.Where(q => q.Ask != 0).Select(q => new DepthQuote(q.Id, q.Ask / QuotesUpdatingService.PriceScale, q.Size / 100m)).ToArray();
            // Only models already requested are updated, so depth for a symbol nobody asked for is
            // dropped. Both sides get the full deleted list, since a deleted id carries no side.
            if (_models.TryGetValue(((long) depth.SymbolId, MarketDepthQuoteType.Bid), out var bidModel))
                bidModel.UpdateMarketDepth(new DepthEvent(bids, deleted));
            if (_models.TryGetValue(((long) depth.SymbolId, MarketDepthQuoteType.Ask), out var askModel))
                askModel.UpdateMarketDepth(new DepthEvent(asks, deleted));
        }
    }

    /// <summary>
    /// Counts who needs the depth of a symbol: the trading server is asked for it on the first subscription and told to
    /// stop after the last; suspended subscriptions (the app in the background) are asked for again on resume.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IMarketDepthSubscriptionManager))]
    public class MarketDepthSubscriptionManager : ReadyStatusProviderBase, IMarketDepthSubscriptionManager
    {
        private readonly IServerCommunicator _communicator;
        /// <summary>
        /// Subscriber count per symbol; a symbol is present only while its count is above zero.
        /// </summary>
        private readonly Dictionary<long, int> _subscribers = new Dictionary<long, int>();
        /// <summary>
        /// While set, counts still change but no per-symbol requests reach the server.
        /// </summary>
        private bool _suspended;
        /// <summary>
        /// Stamped into each subscription and bumped on disconnect, so an unsubscribe from before
        /// the drop no longer decrements a count it does not hold.
        /// </summary>
        private int _contextId;

        public MarketDepthSubscriptionManager(IServerCommunicator communicator)
        {
            _communicator = communicator;
            _communicator.IsReadyChanged += () =>
            {
                IsReady = _communicator.IsReady;
                if (!IsReady)
                {
                    _subscribers.Clear();
                    _contextId++;
                }
            };
            IsReady = _communicator.IsReady;
        }

        public event Action<long[]> SubscribedToSymbols;
        public event Action<long[]> UnsubscribedFromSymbols;
        public event Action<long> SymbolSubscriptionForced;
        public event Action SubscriptionsSuspended;
        public event Action SubscriptionsResumed;

        public ISubscription Subscribe(ISymbol symbolModel) => Subscribe(symbolModel.Id);

        public ISubscription Subscribe(long symbolId, bool isForced = false)
        {
            var subscription = new SubscriptionWithEvent<SymbolSubscriptionKey>(new SymbolSubscriptionKey(new[] { symbolId }, _contextId));
            // Without a connection the caller still gets a subscription, but it is not counted and
            // nothing listens for its unsubscribe.
            if (!_communicator.IsReady)
                return subscription;
            _subscribers[symbolId] = _subscribers.GetValueOrDefault(symbolId) + 1;
            // Example: the first Subscribe(7) sets the count to 1 and sends a request; a second
            // raises it to 2 and sends nothing unless forced. A forced call resends the request
            // even when already subscribed or suspended, and then reports it.
            if (_subscribers[symbolId] == 1 && !_suspended)
                Send(true, symbolId);
            else if (isForced)
            {
                Send(true, symbolId);
                SymbolSubscriptionForced.Raise(symbolId);
            }
            subscription.Unsubscribed += OnUnsubscribed;
            return subscription;
        }

        private void OnUnsubscribed(ISubscriptionWithEvent<SymbolSubscriptionKey> subscription, SymbolSubscriptionKey key)
        {
            subscription.Unsubscribed -= OnUnsubscribed;
            var symbolId = key.SymbolIds[0];
            // Stops here for a subscription from an earlier context, for a symbol already cleared,
            // or while other subscribers remain. Counts going from 2 to 1 return; only reaching 0
            // goes on.
            if (key.ContextId != _contextId || !_subscribers.ContainsKey(symbolId) || --_subscribers[symbolId] > 0)
                return;
            _subscribers.Remove(symbolId);
            // While suspended the server was already told to stop, so only the count is dropped.
            if (!_suspended)
                Send(false, symbolId);
        }

        public void SuspendSubscriptions()
        {
            if (_suspended)
                return;
            _suspended = true;
            // The counts are kept, so ResumeSubscriptions can ask for the same symbols again.
            if (_subscribers.Count > 0)
                Send(false, _subscribers.Keys.ToArray());
            SubscriptionsSuspended.Raise();
        }

        public void ResumeSubscriptions()
        {
            if (!_suspended)
                return;
            _suspended = false;
            // Resends every symbol that still has subscribers, including those gained during the
            // suspension.
            if (_subscribers.Count > 0)
                Send(true, _subscribers.Keys.ToArray());
            SubscriptionsResumed.Raise();
        }

        private void Send(bool subscribe, params long[] symbolIds)
        {
            // The events are raised in the response callbacks with the same ids that were sent.
            if (subscribe)
                _communicator.SendRequest<ProtoSubscribeDepthQuotesRes>(new ProtoSubscribeDepthQuotesReq { SymbolId = symbolIds }, _ => SubscribedToSymbols.Raise(symbolIds));
            else
                _communicator.SendRequest<ProtoUnsubscribeDepthQuotesRes>(new ProtoUnsubscribeDepthQuotesReq { SymbolId = symbolIds }, _ => UnsubscribedFromSymbols.Raise(symbolIds));
        }
    }
}
