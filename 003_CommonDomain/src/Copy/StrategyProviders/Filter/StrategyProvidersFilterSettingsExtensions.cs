/*
 * Captures the current values of the eleven strategy provider filter settings in an
 * ImmutableStrategyProvidersFilterSettings instance.
 */
using Common.Domain.ApplicationSettings.Copy.StrategyProviders;

namespace Common.Domain.Copy.StrategyProviders.Filter
{
	public static class StrategyProvidersFilterSettingsExtensions
	{
		public static ImmutableStrategyProvidersFilterSettings ToImmutable(this IStrategyProvidersFilterSettings strategyProvidersFilterSettings)
		{
			// Arguments are positional, so this order must match the constructor's parameters;
			// swapping two arguments of the same type would still compile.
			return new ImmutableStrategyProvidersFilterSettings(
				strategyProvidersFilterSettings.AccountType,
				strategyProvidersFilterSettings.Age,
				strategyProvidersFilterSettings.Roi,
				strategyProvidersFilterSettings.RoiPeriod,
				strategyProvidersFilterSettings.FollowersAmount,
				strategyProvidersFilterSettings.FundsInManagement,
				strategyProvidersFilterSettings.SortingType,
				strategyProvidersFilterSettings.SearchText,
				strategyProvidersFilterSettings.CommissionRate,
				strategyProvidersFilterSettings.ManagementFee,
				strategyProvidersFilterSettings.PerformanceFee);
		}
	}
}
