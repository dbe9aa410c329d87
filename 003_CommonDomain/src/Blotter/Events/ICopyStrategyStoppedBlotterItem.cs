/*
 * Blotter item for a stopped copy strategy, using the shared strategy info.
 */
namespace Common.Domain.Blotter.Events
{
	public interface ICopyStrategyStoppedBlotterItem : IBlotterItem
	{
		ICopyStrategyEventInfo EventInfo { get; }
	}
}
