/*
 * Blotter item for a started copy strategy, using the shared strategy info.
 */
namespace Common.Domain.Blotter.Events
{
	public interface ICopyStrategyStartedBlotterItem : IBlotterItem
	{
		ICopyStrategyEventInfo EventInfo { get; }
	}
}
