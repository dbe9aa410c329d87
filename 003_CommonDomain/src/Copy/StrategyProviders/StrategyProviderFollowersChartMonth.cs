/*
 * Immutable pair of a UTC month and the average follower count for it. The constructor stores both
 * values unchanged, without validation.
 */
using System;

namespace Common.Domain.Copy.StrategyProviders
{
    public class StrategyProviderFollowersChartMonth : IStrategyProviderFollowersChartMonth
	{
		public StrategyProviderFollowersChartMonth(
			DateTime monthInUtc,
			long followersAverageCount)
		{
			MonthInUtc = monthInUtc;
			FollowersAverageCount = followersAverageCount;
		}

		public DateTime MonthInUtc { get; }

		public long FollowersAverageCount { get; }
    }
}
