/*
 * Sort keys for the provider list: return, copiers, copying capital or rank.
 */
namespace Common.Domain.Copy.StrategyProviders
{
	public enum StrategyProvidersSortingType
	{
		Roi,
		Copiers,
		CopyingCapitals,
		Rank
	}
}
