/*
 * None, the default value, leaves positions unaggregated; Direction is the other mode.
 */
namespace Common.Domain.Trading.Positions
{
	public enum PositionAggregationMode
	{
		None,
		Direction
	}
}
