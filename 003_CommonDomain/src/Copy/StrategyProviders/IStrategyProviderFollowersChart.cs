/*
 * Follower chart data as a read-only list of per-day follower counts.
 */
using System.Collections.Generic;

namespace Common.Domain.Copy.StrategyProviders
{
	public interface IStrategyProviderFollowersChart
	{
		IReadOnlyList<IStrategyProviderFollowersChartDay> Days { get; }
	}
}
