/*
 * Reference-counts spot-quote subscriptions per symbol id on the main thread, and talks to the
 * quote subscription service only when an id's count goes from zero to one or from one to zero.
 * SubscribeToSymbols raises the counts and asks the service for ids that are new. It then returns
 * a subscription whose key carries the current context id and whose promise comes from the promise
 * manager; the service's Subscribed event completes those promises. Unsubscribing that object runs
 * RemoveSubscription, which lowers counts and releases ids that reach zero. When the communicator
 * stops being ready, the context id advances and all counts, symbols and pending promises are
 * dropped, so keys from the old context are ignored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Application.Configuration;

namespace Common.Domain.Symbols.Quotes
{
    [Export(InstanceKind.ApplicationLifeCycle, typeof (ISpotQuoteSubscriptionManager))]
    public class SpotQuoteSubscriptionManager : ISpotQuoteSubscriptionManager
    {
        private readonly IServerCommunicator _communicator;
        private readonly ISubscriptionContextIdProvider _contextIdProvider;
        private readonly IQuoteSubscriptionService _quoteSubscriptionService;
        private readonly Lazy<IQuotesUpdatingService> _quotesUpdatingService;
        private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
        private readonly ISubscriptionFactory<SymbolSubscriptionKey> _spotQuotesSubscriptionFactory;
        private readonly ISpotQuoteSubscriptionPromiseManager _spotQuoteSubscriptionPromiseManager;
        /// <summary>
        /// One ISymbol per id key in _subscribers; entries are added and removed together with
        /// those keys, so the list mirrors the counted ids.
        /// </summary>
        private readonly List<ISymbol> _subscribedSymbols = new List<ISymbol>();
        /// <summary>
        /// Symbol id to the number of live subscriptions that include it; an id is present only
        /// while its count is at least one.
        /// </summary>
        private readonly Dictionary<long, int> _subscribers = new Dictionary<long, int>();

        /// <summary>
        /// Set by Dispose; after that, new subscriptions get the invalid context and
        /// RemoveSubscription returns early.
        /// </summary>
        private bool _isDisposed;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SpotQuoteSubscriptionManager");

        public SpotQuoteSubscriptionManager(
            ISubscriptionFactory<SymbolSubscriptionKey> spotQuotesSubscriptionFactory,
            IQuoteSubscriptionService quoteSubscriptionService,
            IServerCommunicator communicator,
            IFactory<ISubscriptionContextIdProvider> contextIdProviderFactory,
            IShowDevelopmentFeatures showDevelopmentFeatures,
            IFactory<ISpotQuoteSubscriptionPromiseManager> spotQuoteSubscriptionPromiseManagerFactory,
            Lazy<IQuotesUpdatingService> quotesUpdatingService)
        {
            ThreadAssert.IsMain();

            _spotQuotesSubscriptionFactory = spotQuotesSubscriptionFactory;
            _quoteSubscriptionService = quoteSubscriptionService;
            _communicator = communicator;
            _showDevelopmentFeatures = showDevelopmentFeatures;
            _quotesUpdatingService = quotesUpdatingService;
            _spotQuoteSubscriptionPromiseManager = spotQuoteSubscriptionPromiseManagerFactory.Create();
            _contextIdProvider = contextIdProviderFactory.Create();

            // Losing readiness resets all bookkeeping through OnClearSymbolSubscriptionNeeded.
            _communicator.IsReadyChanged += OnClearSymbolSubscriptionNeeded;
            _quoteSubscriptionService.Subscribed += OnSpotQuoteSubscribed;
        }

        public ISubscription SubscribeToSymbols(IEnumerable<ISymbol> symbols)
        {
            ThreadAssert.IsMain();

            // Forces the lazily created updating service into existence before quotes are
            // requested.
            _quotesUpdatingService.Value.EnsureInitialized();
            // Keys is a live view of the dictionary, so the trace after subscribing already lists
            // ids added by this call.
            var subscribedIds = _subscribers.Keys;
            // Materialised once so the incoming sequence is enumerated a single time.
            var symbolArray = symbols.ToArray();
            var ids = GetIdsForSymbols(symbolArray);

            if (_showDevelopmentFeatures.ShowTestTools && !_communicator.IsReady)
            {
                _logger.Trace("Must be created subscription to: {0}. Subscribed to: {1}. But ReadyMonitor.IsReady: {2}",
                    string.Join(",", ids),
                    string.Join(",", subscribedIds),
                    _communicator.IsReady);
            }

            // When disposed or not ready, nothing is counted and no Unsubscribed handler is
            // attached. The key uses context -1, which never matches a real context, and
            // SubscriptionFactory's key-only Create gives a promise already completed with
            // Success, so unsubscribing it never touches this manager.
            if (_isDisposed || !_communicator.IsReady)
            {
                var invalidContextId = _contextIdProvider.GetInvalidContextId();
                var subscriptionKeyForInvalidContext = new SymbolSubscriptionKey(ids, invalidContextId);
                return _spotQuotesSubscriptionFactory.Create(subscriptionKeyForInvalidContext);
            }

            // Example: subscribing [A,B] and then [B,C] leaves counts A=1, B=2, C=1, and calls
            // SubscribeTo with [A,B] and then with [C] only.
            var symbolsWithoutSubscription = new List<ISymbol>();
            foreach (var symbolModel in symbolArray)
            {
                if (_subscribers.ContainsKey(symbolModel.Id))
                {
                    _subscribers[symbolModel.Id]++;
                }
                else
                {
                    _subscribers.Add(symbolModel.Id, 1);
                    _subscribedSymbols.Add(symbolModel);
                    symbolsWithoutSubscription.Add(symbolModel);
                }
            }

            if (symbolsWithoutSubscription.Any())
            {
                _quoteSubscriptionService.SubscribeTo(GetIdsForSymbols(symbolsWithoutSubscription));

                if (_showDevelopmentFeatures.ShowTestTools)
                {
                    _logger.Trace("Created subscription to: {0}. Subscribed to: {1}",
                        string.Join(",", ids),
                        string.Join(",", subscribedIds));
                }
            }

            var contextId = _contextIdProvider.GetContextId();
            // The promise covers every requested id, not only the new ones, so a caller can wait
            // on ids that were already counted.
            var subscribedEvent = _spotQuoteSubscriptionPromiseManager.Create(ids);
            var subscriptionKey = new SymbolSubscriptionKey(ids, contextId);
            var spotQuotesSubscription = _spotQuotesSubscriptionFactory.Create(subscriptionKey, subscribedEvent);
            // Only subscriptions from this path reach RemoveSubscription.
            spotQuotesSubscription.Unsubscribed += RemoveSubscription;

            return spotQuotesSubscription;
        }

        public IList<ISymbol> GetSubscribedSymbols()
        {
            ThreadAssert.IsMain();

            // Returns a copy, so changes to the returned list don't affect the tracked one.
            return _subscribedSymbols.ToList();
        }

        private void OnSpotQuoteSubscribed(long[] symbolIds) => _spotQuoteSubscriptionPromiseManager.RaiseSucceeded(symbolIds);

        private void OnClearSymbolSubscriptionNeeded()
        {
            ThreadAssert.IsMain();

            // Only the change to not ready resets state.
            if (_communicator.IsReady)
            {
                return;
            }
            
            // Advancing the context first makes every subscription handed out so far stale.
            // Example: A is subscribed in context 0; the connection drops (context becomes 1,
            // counts cleared); A is subscribed again (A=1). When the old subscription is released,
            // its key has context 0, so RemoveSubscription returns early and A stays subscribed.
            _contextIdProvider.Increase();
            _subscribers.Clear();
            _spotQuoteSubscriptionPromiseManager.Clear();
            _subscribedSymbols.Clear();
        }

        private static long[] GetIdsForSymbols(IEnumerable<ISymbol> symbols) => symbols.Select(symbol => symbol.Id).ToArray();

        private void RemoveSubscription(ISubscriptionWithEvent<SymbolSubscriptionKey> spotQuotesSubscription, SymbolSubscriptionKey subscriptionKey)
        {
            ThreadAssert.IsMain();

            // Detached first so the handler runs at most once per subscription, even when it
            // returns early.
            spotQuotesSubscription.Unsubscribed -= RemoveSubscription;

            // Stale-context or post-dispose releases must not lower counts that belong to the
            // current context.
            if (_isDisposed || subscriptionKey.ContextId != _contextIdProvider.GetContextId())
            {
                return;
            }

            var symbolIds = subscriptionKey.SymbolIds;
            var symbolsToUnsubscribe = new List<long>();

            // Ids with no count, because they were already released or cleared, are skipped.
            foreach (var symbolId in symbolIds.Where(s => _subscribers.ContainsKey(s)))
            {
                _subscribers[symbolId]--;

                // Continuing the example above, releasing [A,B] takes A to 0 and B to 1, so only A
                // is cancelled and unsubscribed.
                if (_subscribers[symbolId] == 0)
                {
                    _subscribers.Remove(symbolId);
                    var symbol = _subscribedSymbols.FirstOrDefault(x => x.Id == symbolId);
                    _subscribedSymbols.Remove(symbol);
                    symbolsToUnsubscribe.Add(symbolId);
                }
            }

            if (_showDevelopmentFeatures.ShowTestTools)
            {
                _logger.Trace("Removed subscription to: {0}. Subscribed to: {1}",
                    string.Join(",", symbolIds),
                    string.Join(",", _subscribers.Select(s => s.Key + ":" + s.Value)));
            }

            if (symbolsToUnsubscribe.Any())
            {
                // Pending promises for released ids are cancelled before the service is told to
                // unsubscribe them.
                _spotQuoteSubscriptionPromiseManager.Cancel(symbolsToUnsubscribe);
                _quoteSubscriptionService.UnsubscribeFrom(symbolsToUnsubscribe.ToArray());
            }
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            _quoteSubscriptionService.Subscribed -= OnSpotQuoteSubscribed;
            _communicator.IsReadyChanged -= OnClearSymbolSubscriptionNeeded;
            // Pending promises are cancelled; the counted symbols are left as they are.
            _spotQuoteSubscriptionPromiseManager.Clear();

            _isDisposed = true;
        }
    }
}
