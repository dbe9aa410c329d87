/*
 * Blotter item for a strategy provider's stop, as seen by the follower.
 */
namespace Common.Domain.Blotter.Events
{
	public interface ICopyFollowingStrategyProviderStoppedBlotterItem : IBlotterItem
	{
		ICopyInvestmentEventInfo EventInfo { get; }
	}
}
