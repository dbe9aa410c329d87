/*
 * Ten-second limit after which a pending market depth refresh promise reports failure.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth.Cached;

[Export(typeof(IRefreshMarketDepthTimeoutProvider))]
public class RefreshMarketDepthTimeoutProvider : IRefreshMarketDepthTimeoutProvider
{
	public TimeSpan Timeout => 10.Seconds();
}
