/*
 * Declares symbol session queries that take no time argument, unlike the matching
 * ITradingSessionsService methods, which take a server time. It also exposes readiness through
 * IReadyStatusProvider.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Time;

namespace Common.Domain.Symbols.TradingSessions
{
	public interface ITradingSessionsCalculator : IReadyStatusProvider
	{
		bool IsMarketOpenNow(ISymbol symbol);
		bool IsCurrentTradingIntervalForNow(ISymbol symbol, ISymbolTradingInterval interval);
		bool IsNextOpenTradingIntervalForNow(ISymbol symbol, ISymbolTradingInterval interval);
		TimeSpan GetTimeTillNextSession(ISymbol symbol);
		TimeSpan GetTimeTillCurrentSessionClosing(ISymbol symbol);
		DateTimeWithTimeZone GetStartTimeOfNextSession(ISymbol symbol);
		/// <summary>
		/// Turns a trading interval of the symbol into concrete start and end times.
		/// </summary>
		IDateTimeWithTimeZoneInterval GetSymbolTradingIntervalDateTimes(ISymbol symbol, ISymbolTradingInterval interval);
		IEnumerable<ISymbolHoliday> GetHolidaysForTheNextDays(ISymbol symbol, int daysCount);
	}
}
