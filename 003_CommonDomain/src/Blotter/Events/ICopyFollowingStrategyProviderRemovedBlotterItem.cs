/*
 * Blotter item for a strategy provider's removal, as seen by the follower.
 */
namespace Common.Domain.Blotter.Events
{
	public interface ICopyFollowingStrategyProviderRemovedBlotterItem : IBlotterItem
	{
		ICopyInvestmentEventInfo EventInfo { get; }
	}
}
