/*
 * One monthly chart point: a UTC month and its average follower count.
 */
using System;

namespace Common.Domain.Copy.StrategyProviders
{
	public interface IStrategyProviderFollowersChartMonth
	{
		DateTime MonthInUtc { get; }
		long FollowersAverageCount { get; }
	}
}
