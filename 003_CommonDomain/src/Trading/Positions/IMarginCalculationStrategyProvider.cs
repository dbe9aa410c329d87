/*
 * Exposes the current per-symbol margin strategy; Updated means Strategy should be read again.
 */
using System;
using Common.Domain.Trade.Calculations;

namespace Common.Domain.Trading.Positions
{
	public interface IMarginCalculationStrategyProvider
	{
		IMarginPerSymbolCalculationStrategy Strategy { get; }
		event Action Updated;
	}
}
