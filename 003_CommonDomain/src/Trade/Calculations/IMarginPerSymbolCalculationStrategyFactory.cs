/*
 * Picks an IMarginPerSymbolCalculationStrategy for a given TotalMarginCalculationType value.
 */
using Common.Domain.Account;

namespace Common.Domain.Trade.Calculations
{
	public interface IMarginPerSymbolCalculationStrategyFactory
	{
		IMarginPerSymbolCalculationStrategy Create(TotalMarginCalculationType totalMarginCalculationType);
	}
}
