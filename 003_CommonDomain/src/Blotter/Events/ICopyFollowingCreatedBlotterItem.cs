/*
 * Blotter item for a created copy investment, carried in the shared investment info.
 */
namespace Common.Domain.Blotter.Events
{
	public interface ICopyFollowingCreatedBlotterItem : IBlotterItem
	{
		ICopyInvestmentEventInfo EventInfo { get; }
	}
}
