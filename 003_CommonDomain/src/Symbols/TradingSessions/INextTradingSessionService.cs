/*
 * Declares a lookup of a symbol's next trading session relative to a given time, with a nullable
 * result.
 */
using Common.Domain.Time;

namespace Common.Domain.Symbols.TradingSessions
{
	public interface INextTradingSessionService
	{
		TradingSessionInfo? GetNextTradingSessionInfo(ISymbol symbol, DateTimeWithTimeZone dateTime);
	}
}
