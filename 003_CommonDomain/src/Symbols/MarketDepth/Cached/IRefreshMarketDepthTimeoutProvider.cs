/*
 * Supplies the time limit for a single market depth refresh.
 */
using System;

namespace Common.Domain.Symbols.MarketDepth.Cached {
	public interface IRefreshMarketDepthTimeoutProvider {
		TimeSpan Timeout { get; }
	}
}
