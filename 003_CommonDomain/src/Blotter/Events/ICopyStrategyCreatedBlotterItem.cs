/*
 * Blotter item for a created copy strategy, using the shared strategy info.
 */
namespace Common.Domain.Blotter.Events
{
	public interface ICopyStrategyCreatedBlotterItem : IBlotterItem
	{
		ICopyStrategyEventInfo EventInfo { get; }
	}
}
