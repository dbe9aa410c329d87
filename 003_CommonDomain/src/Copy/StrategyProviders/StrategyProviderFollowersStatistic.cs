/*
 * Immutable record of a provider's active and all-time follower counts plus its follower chart.
 * The constructor stores all three values as given, with no checks for null or negative numbers.
 */
namespace Common.Domain.Copy.StrategyProviders
{
    public class StrategyProviderFollowersStatistic : IStrategyProviderFollowersStatistic
	{
		public StrategyProviderFollowersStatistic(
			long activeFollowersCount,
			long allTimeFollowersCount,
			IStrategyProviderFollowersChart followersChart)
		{
			ActiveFollowersCount = activeFollowersCount;
			AllTimeFollowersCount = allTimeFollowersCount;
			FollowersChart = followersChart;
		}

		public long ActiveFollowersCount { get; }

		public long AllTimeFollowersCount { get; }

		public IStrategyProviderFollowersChart FollowersChart { get; }
    }
}
