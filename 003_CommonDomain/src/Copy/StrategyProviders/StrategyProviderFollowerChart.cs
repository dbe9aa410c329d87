/*
 * Follower chart that stores the list of day entries it is given, without copying or checking it.
 */
using System.Collections.Generic;

namespace Common.Domain.Copy.StrategyProviders
{
    public class StrategyProviderFollowerChart : IStrategyProviderFollowersChart
    {
        public StrategyProviderFollowerChart(IReadOnlyList<IStrategyProviderFollowersChartDay> days)
		{
			Days = days;
		}

		public IReadOnlyList<IStrategyProviderFollowersChartDay> Days { get; }
    }
}
