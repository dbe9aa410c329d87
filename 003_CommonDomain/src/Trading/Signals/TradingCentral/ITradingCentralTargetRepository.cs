/*
 * Returns the target for one symbol alias and term pair, wrapped in IRW.
 */
using Common.Domain.ReferenceCounter;
using Common.Domain.Trading.Signals.Common;

namespace Common.Domain.Trading.Signals.TradingCentral
{
	public interface ITradingCentralTargetRepository
	{
		IRW<ITradingCentralTarget> GetSingleTarget(string symbolAlias, TargetTerm targetTerm);
	}
}
