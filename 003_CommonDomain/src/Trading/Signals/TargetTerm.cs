/*
 * Time horizon of a target; Intraday is 0 and the default.
 */
namespace Common.Domain.Trading.Signals
{
	public enum TargetTerm
	{
		Intraday = 0,
		ShortTerm = 1,
	}
}
