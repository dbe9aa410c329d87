/*
 * Looks up a symbol's trading session at a given server time; the result is nullable.
 */
using Common.Domain.Time;

namespace Common.Domain.Symbols.TradingSessions
{
	public interface ICurrentTradingSessionService
	{
		TradingSessionInfo? TryToGetCurrentTradingSessionInfo(ISymbol symbol, DateTimeWithTimeZone serverTime);
	}
}
