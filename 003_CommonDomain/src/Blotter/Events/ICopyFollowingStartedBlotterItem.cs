/*
 * Blotter item for a started copy investment, using the shared investment info.
 */
namespace Common.Domain.Blotter.Events
{
	public interface ICopyFollowingStartedBlotterItem : IBlotterItem
	{
		ICopyInvestmentEventInfo EventInfo { get; }
	}
}
