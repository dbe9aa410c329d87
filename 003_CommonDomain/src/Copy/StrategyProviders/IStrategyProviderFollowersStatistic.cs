/*
 * Follower figures for a provider: the active count, the all-time count and the daily chart.
 */
namespace Common.Domain.Copy.StrategyProviders
{
	public interface IStrategyProviderFollowersStatistic
	{
		long ActiveFollowersCount { get; }

		long AllTimeFollowersCount { get; }

		IStrategyProviderFollowersChart FollowersChart { get; }
	}
}
