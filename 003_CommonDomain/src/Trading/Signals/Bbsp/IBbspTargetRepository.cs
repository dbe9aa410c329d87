/*
 * Returns the target for one symbol alias, wrapped in IRW.
 */
using Common.Domain.ReferenceCounter;

namespace Common.Domain.Trading.Signals.Bbsp
{
	public interface IBbspTargetRepository
	{
		IRW<IBbspTarget> GetSingleTarget(string symbolAlias);
	}
}
