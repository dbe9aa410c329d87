using System;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
	/// <summary>A depth book whose levels follow the live spot quote between depth refreshes.</summary>
	public interface IMarketDepthCachedModel : IMarketDepthItemsSource, IDisposable
	{
	}

	/// <summary>Subscribes symbols to the cached depth, which is refreshed on a schedule rather than streamed.</summary>
	public interface IMarketDepthCachedSubscriptionManager : IMarketDepthSubscriptionManagerBase, IDisposable
	{
	}

	/// <summary>One refresh of a symbol's depth: success once both sides have updated.</summary>
	public interface IRefreshSymbolMarketDepthPromise : IPromise<PromiseResult>
	{
	}
}
