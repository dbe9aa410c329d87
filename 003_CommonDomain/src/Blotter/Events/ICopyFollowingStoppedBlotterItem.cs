/*
 * Blotter item for a stopped copy investment, using the shared investment info.
 */
namespace Common.Domain.Blotter.Events
{
	public interface ICopyFollowingStoppedBlotterItem : IBlotterItem
	{
		ICopyInvestmentEventInfo EventInfo { get; }
	}
}
