/*
 * Exposes market depth refresh as one promise per symbol, passing the subscription manager and
 * repository to its ReadyStatusWrapper base.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.MarketDepth.Cached;

[Export(typeof(IMarketDepthRefreshService))]
public class MarketDepthRefreshService : ReadyStatusWrapper, IMarketDepthRefreshService
{
	private readonly IFactory<ISymbol, IRefreshSymbolMarketDepthPromise> _refreshMarketDepthPromiseFactory;

	public MarketDepthRefreshService(
		IMarketDepthSubscriptionManager marketDepthSubscriptionManager,
		IMarketDepthRepository marketDepthRepository,
		IFactory<ISymbol, IRefreshSymbolMarketDepthPromise> refreshMarketDepthPromiseFactory)
		: base(marketDepthSubscriptionManager,
			marketDepthRepository)
	{
		_refreshMarketDepthPromiseFactory = refreshMarketDepthPromiseFactory;
	}

	public IPromise<PromiseResult> RefreshMarketDepthFor(ISymbol symbolModel)
	{
		// Each call builds a new promise, so concurrent refreshes of one symbol are independent; a
		// promise fails at once if either dependency is not ready.
		return _refreshMarketDepthPromiseFactory.Create(symbolModel);
	}
}
