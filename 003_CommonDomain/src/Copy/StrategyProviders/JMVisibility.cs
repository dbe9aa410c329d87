/*
 * Who may see a provider's open positions, as used by ShowOpenPositions: everyone, followers and
 * the owner, or the owner only.
 */
namespace Common.Domain.Copy.StrategyProviders
{
	public enum JMVisibility
	{
		ToAll,
		ToAllFollowersAndOwner,
		ToOwner
	}
}
