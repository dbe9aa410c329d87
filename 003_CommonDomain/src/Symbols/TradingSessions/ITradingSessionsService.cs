using System;
using Common.Domain.Time;

namespace Common.Domain.Symbols.TradingSessions
{
	public interface ITradingSessionsService
	{
		/// <summary>
		/// Takes the server time explicitly, so results can be checked against any instant without
		/// a clock.
		/// </summary>
		bool IsMarketOpen(ISymbol symbol, DateTimeWithTimeZone serverTime);

		/// <summary>
		/// Calculates whether given time is in the given session.
		/// </summary>
		bool IsCurrentTradingInterval(ISymbol symbol, DateTimeWithTimeZone serverTime, ISymbolTradingInterval interval);

		// Must return false, but not exception, in the case if impossible to calculate:
		// - session not found
		// - weekly schedule not found
		// - time zone  info not found
		bool IsNextTradingInterval(ISymbol symbol, ISymbolTradingInterval interval, DateTimeWithTimeZone serverTime);

		// Must return TimeSpan.Zero, if impossible to calculate
		TimeSpan GetTimeTillNextOpenSession(ISymbol symbol, DateTimeWithTimeZone serverTime);

		// Must return TimeSpan.Zero, if impossible to calculate
		TimeSpan GetTimeTillCurrentSessionClosing(ISymbol symbol, DateTimeWithTimeZone serverTime);

		/// <summary>
		/// Unlike the TimeSpan methods, no fallback value is specified for when the start cannot be
		/// calculated.
		/// </summary>
		DateTimeWithTimeZone GetStartTimeOfNextSession(ISymbol symbol, DateTimeWithTimeZone serverTime);
	}
}
