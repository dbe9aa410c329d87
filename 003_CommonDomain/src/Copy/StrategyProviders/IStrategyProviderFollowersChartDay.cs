/*
 * One chart point: a UTC day and the follower count for it.
 */
using System;

namespace Common.Domain.Copy.StrategyProviders
{
	public interface IStrategyProviderFollowersChartDay
	{
		DateTime DayUtc { get; }
		long FollowersCount { get; }
	}
}
