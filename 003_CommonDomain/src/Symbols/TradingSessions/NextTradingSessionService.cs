/*
 * Finds the next trading session for a symbol from a given time. It first scans the current week's
 * intervals, anchored at that week's Sunday start. Intervals that have already ended are skipped,
 * and one in progress is trimmed to start at the given time. If no interval survives holiday
 * removal, the search moves on week by week. The first interval with a holiday-free part wins, so
 * the result is the earliest session only when the intervals are listed in start order.
 */
using System.Linq;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.Time;
using System;

using Core.Container.Attributes;

namespace Common.Domain.Symbols.TradingSessions
{
    [Export(typeof (INextTradingSessionService))]
    public class NextTradingSessionService : INextTradingSessionService
    {
        public TradingSessionInfo? GetNextTradingSessionInfo(ISymbol symbol, DateTimeWithTimeZone dateTime)
        {
            // An empty interval list returns null here, which also keeps the week-by-week search
            // below from looping with nothing to test.
            return symbol.TradingIntervals.Any()
                ? TryGetNextTradingSessionInfoOnCurrentWeek(symbol, dateTime) ?? TryGetNextTradingSessionInfoOnNextWeekAndFurther(symbol, dateTime)
                : null;
        }

        private static TradingSessionInfo? TryGetNextTradingSessionInfoOnCurrentWeek(ISymbol symbol, DateTimeWithTimeZone dateTime)
        {
            var tradingIntervals = symbol.TradingIntervals.ToList();

            var startOfTheWeek = dateTime.GetStartOfTheWeek(DayOfWeek.Sunday);
            foreach (var nextTradingInterval in tradingIntervals)
            {
                var tradingInterval = nextTradingInterval.GetDateTimeInterval(startOfTheWeek);
                if (tradingInterval.EndTime <= dateTime)
                {
                    continue;
                }

                // An interval already in progress is cut to begin at dateTime, so the returned
                // session never starts in the past.
                if (tradingInterval.StartTime <= dateTime)
                {
                    tradingInterval = tradingInterval.TrimStartTimeBy(dateTime);
                }

                // Holidays may cover the whole interval, in which case the next interval is tried.
                var tradingIntervalWithoutHolidays = symbol.Holidays.TryToGetFreeFromHolidaysSubInterval(tradingInterval);
                if (tradingIntervalWithoutHolidays != null)
                    return new TradingSessionInfo(nextTradingInterval, tradingIntervalWithoutHolidays);
            }
            return null;
        }

        /// <summary>
        /// The search starts from the week after the one holding serverTime, because that week was
        /// already searched.
        /// </summary>
        private static TradingSessionInfo TryGetNextTradingSessionInfoOnNextWeekAndFurther(ISymbol symbol, DateTimeWithTimeZone serverTime)
        {
            var tradingIntervals = symbol.TradingIntervals.ToList();

            var startOfTheWeek = serverTime.GetStartOfTheWeek(DayOfWeek.Sunday);
            var weekAfterStartWeek = startOfTheWeek.AddDays(7);

            // Each pass tests one whole week, then moves seven days ahead, until some interval has
            // a holiday-free part.
            while (true)
            {
                foreach (var tradingInterval in tradingIntervals)
                {
                    var tradingInterval2 = tradingInterval.GetDateTimeInterval(weekAfterStartWeek);
                    var tradingIntervalWithoutHolidays = symbol.Holidays.TryToGetFreeFromHolidaysSubInterval(tradingInterval2);
                    if (tradingIntervalWithoutHolidays != null) return new TradingSessionInfo(tradingInterval, tradingIntervalWithoutHolidays);
                }

                weekAfterStartWeek = weekAfterStartWeek.AddDays(7);
            }
        }
    }
}
