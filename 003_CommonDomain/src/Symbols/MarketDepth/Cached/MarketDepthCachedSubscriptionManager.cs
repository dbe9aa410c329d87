/*
 * Reference-counts cached market depth subscribers per symbol id: the first subscriber registers
 * the symbol with the scheduled refresh service, and the last unsubscribe removes it. Every
 * subscription also holds its own spot quote subscription, released when it unsubscribes. A
 * context id stamped on each key splits subscriptions by ready-state period: a ready change raises
 * the id and forgets all counts, so unsubscribes from an earlier period are ignored. While the
 * refresh service is not ready, Subscribe hands back an inert subscription.
 */
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols.Quotes;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth.Cached;

[Export(typeof(IMarketDepthCachedSubscriptionManager))]
public class MarketDepthCachedSubscriptionManager : ReadyStatusWrapper, IMarketDepthCachedSubscriptionManager
{
	private readonly ISubscriptionContextIdProvider _contextIdProvider;
	private readonly ISubscriptionFactory<CachedMarketDepthSubscriptionKey> _spotQuotesSubscriptionFactory;
	private readonly Dictionary<long, int> _subscribersCounters = new();
	private readonly IMarkedDepthScheduledRefreshService _markedDepthScheduledRefreshService;
	private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;

	public MarketDepthCachedSubscriptionManager(
		IMarkedDepthScheduledRefreshService markedDepthScheduledRefreshService,
		ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
		ISubscriptionFactory<CachedMarketDepthSubscriptionKey> spotQuotesSubscriptionFactory,
		IFactory<ISubscriptionContextIdProvider> contextIdProviderFactory)
		: base(markedDepthScheduledRefreshService)
	{
		_markedDepthScheduledRefreshService = markedDepthScheduledRefreshService;
		_spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
		_spotQuotesSubscriptionFactory = spotQuotesSubscriptionFactory;
		_contextIdProvider = contextIdProviderFactory.Create();

		_markedDepthScheduledRefreshService.IsReadyChanged += OnMarkedDepthScheduledRefreshServiceIsReadyChanged;
	}

	public ISubscription Subscribe(ISymbol symbolModel)
	{
		if (!_markedDepthScheduledRefreshService.IsReady)
		{
			// Invalid context and empty spot quotes: nothing is counted and Unsubscribed is not
			// hooked, so this subscription never touches the counters.
			return _spotQuotesSubscriptionFactory.Create(
				new CachedMarketDepthSubscriptionKey(symbolModel,
					_contextIdProvider.GetInvalidContextId(),
					EmptySpotQuotesSubscription.Instance));
		}

		var symbolId = symbolModel.Id;
		// Example: two Subscribe calls for id 7 leave a count of 2 and call AddSymbol only once.
		if (_subscribersCounters.ContainsKey(symbolId))
		{
			_subscribersCounters[symbolId]++;
		}
		else
		{
			_subscribersCounters.Add(symbolId, 1);
			_markedDepthScheduledRefreshService.AddSymbol(symbolModel);
		}

		// Spot quotes are subscribed per call, not per symbol, so each subscription releases its
		// own.
		var spotQuotesSubscription = _spotQuoteSubscriptionManager.SubscribeToSymbols(symbolModel.AsArray());

		var key = new CachedMarketDepthSubscriptionKey(
			symbolModel,
			_contextIdProvider.GetContextId(),
			spotQuotesSubscription);

		var subscription = _spotQuotesSubscriptionFactory.Create(key);

		subscription.Unsubscribed += OnSubscriptionUnsubscribed;

		return subscription;
	}

	private void OnMarkedDepthScheduledRefreshServiceIsReadyChanged()
	{
		// Raising the context first makes every outstanding subscription stale before the counts
		// are reset.
		_contextIdProvider.Increase();

		_subscribersCounters.Clear();
	}

	private void OnSubscriptionUnsubscribed(ISubscriptionWithEvent<CachedMarketDepthSubscriptionKey> subscriptionWithEvent,
		CachedMarketDepthSubscriptionKey key)
	{
		// Detached first so each subscription is handled once.
		subscriptionWithEvent.Unsubscribed -= OnSubscriptionUnsubscribed;

		// Stale subscription from an earlier ready period, whose count was already cleared.
		if (key.ContextId != _contextIdProvider.GetContextId())
		{
			return;
		}

		var symbolId = key.SymbolModel.Id;
		_subscribersCounters[symbolId]--;

		// Count 2 drops to 1 and the symbol stays; 1 drops to 0 and the symbol leaves the refresh
		// loop.
		if (_subscribersCounters[symbolId] == 0)
		{
			_markedDepthScheduledRefreshService.RemoveSymbol(key.SymbolModel);
			_subscribersCounters.Remove(symbolId);
		}

		key.SpotQuotesSubscription.Unsubscribe();
	}

	public override void Dispose()
	{
		_markedDepthScheduledRefreshService.IsReadyChanged -= OnMarkedDepthScheduledRefreshServiceIsReadyChanged;
		base.Dispose();
	}
}
