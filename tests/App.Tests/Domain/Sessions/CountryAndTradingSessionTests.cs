/*
 * Checks the country list and the trading session services. The country test checks that the list
 * is built once and that its two- and three-letter codes are unique. The session tests build a
 * symbol with one weekly interval from Monday 00:00 to Friday 22:00 UTC, plus chosen holidays.
 * They ask the current, next and combined session services about hours in December 2026, covering
 * one-off, yearly and multi-day holidays across the new year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Countries;
using Common.Domain.Symbols;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.Time;
using Xunit;

namespace App.Tests.Domain.Sessions
{
    public class CountryAndTradingSessionTests
    {
        [Fact]
        public void Country_list_is_built_once_with_unique_codes()
        {
            var service = new CountryService();
            var countries = service.GetCountries().ToArray();

            // Getting the same instance on each call shows the list is built once and kept.
            Assert.Same(service.GetCountries(), service.GetCountries());
            Assert.Equal(countries.Length, countries.Select(c => c.Alpha2).Distinct().Count());
            Assert.Equal(countries.Length, countries.Select(c => c.Alpha3).Distinct().Count());
            var dominicanRepublic = countries.Single(c => c.Alpha3 == "DOM");
            Assert.Equal((214L, "DO"), (dominicanRepublic.Id, dominicanRepublic.Alpha2));
            Assert.Equal(3, dominicanRepublic.Phones.Length);
        }

        private static readonly TimeZoneInfo Utc = TimeZoneInfo.Utc;

        // Monday 00:00 to Friday 22:00, in seconds from Sunday midnight.
        private static ISymbol Symbol(params ISymbolHoliday[] holidays) => FakeSymbol.Create(new Dictionary<string, object>
        {
            ["TradingIntervals"] = new ISymbolTradingInterval[] { new SymbolTradingInterval(86400, 5 * 86400 + 22 * 3600) },
            ["ScheduleTimeZone"] = Utc,
            ["Holidays"] = holidays,
        });

        /// <summary>
        /// Hours are whole and in UTC in December 2026; the 14th is a Monday, so the 15th is a
        /// Tuesday and the 18th a Friday.
        /// </summary>
        private static DateTimeWithTimeZone At(int day, int hour) => new DateTimeWithTimeZone(new DateTime(2026, 12, day, hour, 0, 0), Utc);

        [Fact]
        public void Market_is_open_inside_the_weekly_session_and_not_on_a_holiday()
        {
            // The current-session service is kept in its own variable so the holiday check below
            // can query session end times from it directly.
            var current = new CurrentTradingSessionService();
            var sessions = new TradingSessionsService(current, new NextTradingSessionService());
            // 2026-12-14 is a Monday; 12-19 a Saturday.
            Assert.True(sessions.IsMarketOpen(Symbol(), At(15, 10)));
            // Friday 23:00 is after the 22:00 close.
            Assert.False(sessions.IsMarketOpen(Symbol(), At(18, 23)));
            Assert.False(sessions.IsMarketOpen(Symbol(), At(19, 10)));
            // Friday 10:00 to the 22:00 close is 12 hours, and the service reports one second
            // less.
            Assert.Equal(TimeSpan.FromHours(12) - TimeSpan.FromSeconds(1), sessions.GetTimeTillCurrentSessionClosing(Symbol(), At(18, 10)));
            // MarketIsAlwaysOpen makes Saturday count as open without any intervals.
            Assert.True(sessions.IsMarketOpen(FakeSymbol.Create(new Dictionary<string, object> { ["MarketIsAlwaysOpen"] = true }), At(19, 10)));

            // A holiday on Wednesday closes the market that day and ends Tuesday's session at its start.
            var holiday = new SymbolHoliday("Holiday", (new DateTime(2026, 12, 16) - new DateTime(1970, 1, 1)).Days, 0, null, false, Utc);
            Assert.False(sessions.IsMarketOpen(Symbol(holiday), At(16, 10)));
            // Asked on Tuesday, the running session ends at midnight going into the 16th rather
            // than at Friday 22:00.
            Assert.Equal(At(16, 0), current.TryToGetCurrentTradingSessionInfo(Symbol(holiday), At(15, 10)).Value.TradingTimeLimitsInterval.EndTime);
        }

        [Fact]
        public void Next_session_skips_the_weekend_and_holidays()
        {
            var service = new NextTradingSessionService();
            // From Saturday the next session is Monday's.
            Assert.Equal(At(21, 0), service.GetNextTradingSessionInfo(Symbol(), At(19, 10)).Value.TradingTimeLimitsInterval.StartTime);
            // A session under way counts from now.
            Assert.Equal(At(15, 10), service.GetNextTradingSessionInfo(Symbol(), At(15, 10)).Value.TradingTimeLimitsInterval.StartTime);
            // A recurring holiday on Monday 21st moves the start to its end.
            var holiday = new SymbolHoliday("Yearly", (new DateTime(2020, 12, 21) - new DateTime(1970, 1, 1)).Days, 0, null, true, Utc);
            // With no end given, the holiday takes the whole Monday, so the next session opens
            // Tuesday 00:00.
            Assert.Equal(At(22, 0), service.GetNextTradingSessionInfo(Symbol(holiday), At(19, 10)).Value.TradingTimeLimitsInterval.StartTime);
        }

        [Fact]
        public void Yearly_holidays_count_across_new_year()
        {
            var current = new CurrentTradingSessionService();
            var sessions = new TradingSessionsService(current, new NextTradingSessionService());
            // A past one-off holiday listed first does not hide next year's New Year's Day: Thursday's session ends at its start.
            var pastOneOff = new SymbolHoliday("Once", (new DateTime(2025, 3, 3) - new DateTime(1970, 1, 1)).Days, 0, null, false, Utc);
            var newYearsDay = new SymbolHoliday("New Year", (new DateTime(2021, 1, 1) - new DateTime(1970, 1, 1)).Days, 0, null, true, Utc);
            var newYear = new DateTimeWithTimeZone(new DateTime(2027, 1, 1), Utc);
            // The Thursday session ends at 2027-01-01 00:00, when the yearly New Year holiday
            // starts, despite the one-off holiday coming first in the list.
            Assert.Equal(newYear, current.TryToGetCurrentTradingSessionInfo(Symbol(pastOneOff, newYearsDay), At(31, 10)).Value.TradingTimeLimitsInterval.EndTime);

            // A yearly break from Dec 31 to Jan 2 still closes the market on Jan 1, and the next session is Monday's.
            var newYearBreak = new SymbolHoliday("Break", (new DateTime(2020, 12, 31) - new DateTime(1970, 1, 1)).Days, 0, 2 * 86400, true, Utc);
            // Friday 1 January at 10:00 falls inside the break.
            Assert.False(sessions.IsMarketOpen(Symbol(newYearBreak), newYear.AddSeconds(10 * 3600)));
            // The break ends on Saturday 2 January, so the weekend follows and the next session
            // starts Monday the 4th, three days after New Year's Day.
            Assert.Equal(newYear.AddDays(3), new NextTradingSessionService().GetNextTradingSessionInfo(Symbol(newYearBreak), newYear.AddSeconds(10 * 3600)).Value.TradingTimeLimitsInterval.StartTime);
        }
    }
}
