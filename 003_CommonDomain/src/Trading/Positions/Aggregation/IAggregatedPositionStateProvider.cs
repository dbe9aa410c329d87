/*
 * Reports whether aggregated mode is on; Changed passes the new value.
 */
using System;

namespace Common.Domain.Trading.Positions.Aggregation
{
	public interface IAggregatedPositionStateProvider
	{
		bool IsAggregatedModeEnabled { get; }

		event Action<bool> Changed;
	}
}
