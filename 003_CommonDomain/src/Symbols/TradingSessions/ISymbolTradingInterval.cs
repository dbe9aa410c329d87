/*
 * Contract for a trading interval bounded by start and end seconds.
 */
namespace Common.Domain.Symbols.TradingSessions
{
	public interface ISymbolTradingInterval
	{
		int StartSecond { get; }
		int EndSecond { get; }
	}
}
