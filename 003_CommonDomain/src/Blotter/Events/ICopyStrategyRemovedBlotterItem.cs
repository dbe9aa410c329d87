/*
 * Blotter item for a removed copy strategy, using the shared strategy info.
 */
namespace Common.Domain.Blotter.Events
{
	public interface ICopyStrategyRemovedBlotterItem : IBlotterItem
	{
		ICopyStrategyEventInfo EventInfo { get; }
	}
}
