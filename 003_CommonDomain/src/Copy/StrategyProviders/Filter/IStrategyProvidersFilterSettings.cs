/*
 * Read-only snapshot of the provider list's filter choices: enum thresholds for account type, age,
 * return, followers and managed funds, decimal fee limits, a return period, a sort order and free
 * search text.
 */
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders.Filter.Options;

namespace Common.Domain.Copy.StrategyProviders.Filter
{
	public interface IStrategyProvidersFilterSettings
	{
		StrategyProviderAccountType AccountType { get; }

		StrategyAge Age { get; }

		StrategyRoi Roi { get; }

		StrategyRoiPeriod RoiPeriod { get; }

		StrategyFollowersAmount FollowersAmount { get; }

		StrategyFundsInManagement FundsInManagement { get; }

		decimal CommissionRate { get; }

		decimal ManagementFee { get; }

		decimal PerformanceFee { get; }

		StrategyProvidersSortingType SortingType { get; }

		string SearchText { get; }
	}
}
