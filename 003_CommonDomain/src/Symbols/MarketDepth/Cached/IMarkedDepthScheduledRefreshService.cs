/*
 * Adds and removes symbols whose market depth is refreshed on a schedule, behind a ready status.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.Symbols.MarketDepth.Cached {
	public interface IMarkedDepthScheduledRefreshService : IReadyStatusProvider {
		void AddSymbol(ISymbol symbolModel);
		void RemoveSymbol(ISymbol symbolModel);
	}
}
