/*
 * Finds the trading session a symbol is in at a given server time, or null when it is not trading.
 * Expired futures are rejected first. It then looks up the weekly interval that holds the current
 * second of the week and turns that interval into concrete date-times from the week's Sunday
 * start. Finally it cuts the end at the nearest holiday, and returns null if that holiday has
 * already begun.
 */
using System.Linq;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.Time;
using System;

using Core.Container.Attributes;

namespace Common.Domain.Symbols.TradingSessions
{
    [Export(typeof (ICurrentTradingSessionService))]
    public class CurrentTradingSessionService : ICurrentTradingSessionService
    {
        public TradingSessionInfo? TryToGetCurrentTradingSessionInfo(ISymbol symbol, DateTimeWithTimeZone serverTime)
        {
            if (IsSymbolExpired(symbol, serverTime))
            {
                return null;
            }

            // Null means the current second falls in a gap between weekly intervals or after all
            // of them.
            var tradingInterval = TryToGetCurrentSymbolTradingInterval(symbol, serverTime.GetSecondsFromStartOfTheWeek());
            if (tradingInterval == null)
            {
                return null;
            }

            var startOfTheWeek = serverTime.GetStartOfTheWeek(DayOfWeek.Sunday);

            var tradingInterval2 = tradingInterval.GetDateTimeInterval(startOfTheWeek);
            var nearestHolidayInterval = TryToGetNearestHolidayInterval(symbol, serverTime);
            if (nearestHolidayInterval == null)
            {
                return new TradingSessionInfo(tradingInterval, tradingInterval2);

            }
            if (nearestHolidayInterval.ContainsDateTime(serverTime))
            {
                return null;
            }

            // The holiday has not started yet but may start before the interval ends, so its start
            // time bounds the session.
            tradingInterval2 = tradingInterval2.TrimEndTimeBy(nearestHolidayInterval.StartTime);
            return new TradingSessionInfo(tradingInterval, tradingInterval2); 
        }
        
        private static bool IsSymbolExpired(ISymbol symbol, DateTimeWithTimeZone serverTime)
        {
            // Only futures settings of type SymbolFuturesSettings can expire here; any other
            // symbol is never treated as expired.
            var futuresSettings = symbol.FuturesSettings as SymbolFuturesSettings;
            if (futuresSettings == null)
            {
                return false;
            }
            // Expiration is stored in UTC and is converted into the symbol's schedule zone before
            // the comparison. At the exact expiration moment the symbol already counts as expired.
            var symbolExpirationDateTime = DateTimeWithTimeZone.CreateFromUtc(futuresSettings.ExpirationDateTimeMinutesUtc, symbol.ScheduleTimeZone);
            return symbolExpirationDateTime <= serverTime;
        }

        private static ISymbolTradingInterval? TryToGetCurrentSymbolTradingInterval(ISymbol symbol, int serverNowInSymbolTimeZoneInWeekSeconds)
        {
            var tradingIntervals = symbol.TradingIntervals.ToArray();
            // The search stops at the first interval that either contains now or starts after it.
            // Example: with intervals starting at seconds 0 and 200, and the first one ending
            // before 150, now=150 matches the second interval because 150 < 200. That interval is
            // not inside, so the check below returns null. This gives the right answer only if the
            // intervals are listed in start order.
            var containingInterval = tradingIntervals.FirstOrDefault(interval => interval.IsInside(serverNowInSymbolTimeZoneInWeekSeconds) || serverNowInSymbolTimeZoneInWeekSeconds < interval.StartSecond);
            if (containingInterval == null)
            {
                return null;
            }
            if (!containingInterval.IsInside(serverNowInSymbolTimeZoneInWeekSeconds))
            {
                return null;
            }
            return containingInterval;
        }

        private static IDateTimeWithTimeZoneInterval? TryToGetNearestHolidayInterval(ISymbol symbol, DateTimeWithTimeZone serverTime)
        {
            return symbol.Holidays.TryToGetNearestHolidayIntervalStartingFromDate(serverTime);
        }
    }
}
