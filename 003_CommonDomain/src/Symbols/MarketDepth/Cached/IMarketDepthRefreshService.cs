/*
 * Refreshes the market depth of one symbol, returning a promise with the outcome, behind a ready
 * status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.MarketDepth.Cached {
	public interface IMarketDepthRefreshService : IReadyStatusProvider {
		IPromise<PromiseResult> RefreshMarketDepthFor(ISymbol symbolModel);
	}
}
