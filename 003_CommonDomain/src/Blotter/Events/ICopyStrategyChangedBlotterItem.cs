/*
 * Blotter item for a changed copy strategy, using the shared strategy info.
 */
namespace Common.Domain.Blotter.Events
{
	public interface ICopyStrategyChangedBlotterItem : IBlotterItem
	{
		ICopyStrategyEventInfo EventInfo { get; }
	}
}
