/*
 * Holds one fixed set of filter values for the strategy list. The values are set once through the
 * constructor and read through get-only properties, so an instance cannot be changed after it is
 * built.
 */
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Filter;
using Common.Domain.Copy.StrategyProviders.Filter.Options;

namespace Common.Domain.ApplicationSettings.Copy.StrategyProviders
{
	/// <summary>
	/// A snapshot of strategy provider filter settings that does not change after it is made.
	/// </summary>
	public sealed class ImmutableStrategyProvidersFilterSettings : IStrategyProvidersFilterSettings
	{
		/// <summary>
		/// Arguments are positional, and their order differs from the property order: sortingType
		/// and searchText come before the three fees. searchText may be null. A fee of zero sets no
		/// fee limit in the repository's search request.
		/// </summary>
		public ImmutableStrategyProvidersFilterSettings(StrategyProviderAccountType accountType, StrategyAge age, StrategyRoi roi, StrategyRoiPeriod roiPeriod,
			StrategyFollowersAmount followersAmount, StrategyFundsInManagement fundsInManagement, StrategyProvidersSortingType sortingType, string searchText,
			decimal commissionRate, decimal managementFee, decimal performanceFee)
		{
			AccountType = accountType;
			Age = age;
			Roi = roi;
			RoiPeriod = roiPeriod;
			FollowersAmount = followersAmount;
			FundsInManagement = fundsInManagement;
			SortingType = sortingType;
			SearchText = searchText;
			CommissionRate = commissionRate;
			ManagementFee = managementFee;
			PerformanceFee = performanceFee;
		}

		public StrategyProviderAccountType AccountType { get; }
		public StrategyAge Age { get; }
		public StrategyRoi Roi { get; }
		public StrategyRoiPeriod RoiPeriod { get; }
		public StrategyFollowersAmount FollowersAmount { get; }
		public StrategyFundsInManagement FundsInManagement { get; }
		public decimal CommissionRate { get; }
		public decimal ManagementFee { get; }
		public decimal PerformanceFee { get; }
		public StrategyProvidersSortingType SortingType { get; }
		public string SearchText { get; }
	}
}
