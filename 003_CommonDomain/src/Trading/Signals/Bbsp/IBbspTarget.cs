/*
 * Target whose Data is replaced through Update; Updated comes from ITarget.
 */
namespace Common.Domain.Trading.Signals.Bbsp
{
	public interface IBbspTarget : ITarget
	{
		string SymbolAlias { get; }
		IBbspTargetData Data { get; }

		void Update(IBbspTargetData newData);
	}
}
