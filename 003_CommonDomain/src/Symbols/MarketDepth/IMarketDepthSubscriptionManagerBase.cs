/*
 * Subscribes to market depth for a symbol, returning a handle that reports completion and can
 * unsubscribe.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth {
	public interface IMarketDepthSubscriptionManagerBase : IReadyStatusProvider {
		ISubscription Subscribe(ISymbol symbolModel);
	}
}
