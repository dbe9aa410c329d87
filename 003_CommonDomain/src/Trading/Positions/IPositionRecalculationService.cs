/*
 * Raises PositionsRecalculated with the batch of positions just recalculated.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Trading.Positions
{
	public interface IPositionRecalculationService
	{
		event Action<IEnumerable<IPosition>> PositionsRecalculated;
	}
}
