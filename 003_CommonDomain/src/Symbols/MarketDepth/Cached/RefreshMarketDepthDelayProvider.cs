/*
 * Fixed five-second delays: the pause before the refresh loop starts another pass, and the wait
 * before retrying on a slow connection.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth.Cached;

[Export(typeof(IRefreshMarketDepthDelayProvider))]
public class RefreshMarketDepthDelayProvider : IRefreshMarketDepthDelayProvider
{
	public TimeSpan RestartDelay => 5.Seconds();
	public TimeSpan SlowConnectionWaitDelay => 5.Seconds();
}
