/*
 * Blotter item for a strategy provider's resumption, as seen by the follower.
 */
namespace Common.Domain.Blotter.Events
{
	public interface ICopyFollowingStrategyProviderResumedBlotterItem : IBlotterItem
	{
		ICopyInvestmentEventInfo EventInfo { get; }
	}
}
