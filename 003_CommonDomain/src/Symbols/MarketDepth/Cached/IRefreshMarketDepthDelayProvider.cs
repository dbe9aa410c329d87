/*
 * Supplies the restart delay and the slow-connection wait for depth refreshes.
 */
using System;

namespace Common.Domain.Symbols.MarketDepth.Cached {
	public interface IRefreshMarketDepthDelayProvider {
		TimeSpan RestartDelay { get; }
		TimeSpan SlowConnectionWaitDelay { get; }
	}
}
