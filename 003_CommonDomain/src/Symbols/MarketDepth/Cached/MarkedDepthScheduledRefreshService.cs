/*
 * Moves each added symbol into a refresh loop once its first market depth refresh finishes, then
 * serves the loop's requests one at a time: each RefreshSymbolModel triggers a refresh whose
 * completion calls TryMoveNext. Symbols waiting on that first refresh sit in a pending set, so a
 * removal or a ready-state change before completion keeps them out of the loop.
 */
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.MarketDepth.Cached;

[Export(typeof(IMarkedDepthScheduledRefreshService))]
public class MarkedDepthScheduledRefreshService : ReadyStatusWrapper, IMarkedDepthScheduledRefreshService
{
	private readonly IMarketDepthRefreshService _marketDepthRefreshService;
	private readonly IRefreshMarketDepthLoop _refreshMarketDepthLoop;
	private readonly HashSet<ISymbol> _pendingSymbols = new HashSet<ISymbol>();

	public MarkedDepthScheduledRefreshService(
		IMarketDepthRefreshService marketDepthRefreshService,
		IFactory<IRefreshMarketDepthLoop> refreshMarketDepthLoopFactory)
		: base(marketDepthRefreshService)
	{
		_marketDepthRefreshService = marketDepthRefreshService;
		_refreshMarketDepthLoop = refreshMarketDepthLoopFactory.Create();
		_refreshMarketDepthLoop.RefreshSymbolModel += OnRefreshSymbolModel;
	}

	public void AddSymbol(ISymbol symbolModel)
	{
		_pendingSymbols.Add(symbolModel);
		_marketDepthRefreshService.RefreshMarketDepthFor(symbolModel)
			.OnCompleted(result =>
			{
				// Remove is false if RemoveSymbol or a ready-state change already dropped the
				// symbol; otherwise the loop gets it whatever the refresh result.
				if (_pendingSymbols.Remove(symbolModel))
					_refreshMarketDepthLoop.AddSymbol(symbolModel);
			});
	}

	public void RemoveSymbol(ISymbol symbolModel)
	{
		_pendingSymbols.Remove(symbolModel);
		_refreshMarketDepthLoop.RemoveSymbol(symbolModel);
	}

	protected override void OnBeforeIsReadyChangedRaised()
	{
		base.OnBeforeIsReadyChangedRaised();
		// A ready-state change forgets every symbol, pending or looping, so they must be added
		// again.
		_pendingSymbols.Clear();
		_refreshMarketDepthLoop.Clear();
	}

	private void OnRefreshSymbolModel(ISymbol symbolModel)
	{
		_marketDepthRefreshService.RefreshMarketDepthFor(symbolModel)
			.OnCompleted(result => { _refreshMarketDepthLoop.TryMoveNext(); });
	}

	public override void Dispose()
	{
		_refreshMarketDepthLoop.RefreshSymbolModel -= OnRefreshSymbolModel;
		_refreshMarketDepthLoop.Dispose();
		base.Dispose();
	}
}
