/*
 * A holiday interval for a symbol, built from a day counted from the Unix epoch plus second
 * offsets into that day in the holiday's time zone.
 */
using System;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.Time;

namespace Common.Domain.Symbols.TradingSessions
{
    public class SymbolHoliday : DateTimeWithTimeZoneInterval, ISymbolHoliday
    {
        private static DateTime UnixEpochDate => new DateTime(1970, 1, 1);

        public SymbolHoliday(string name, long dayNumberFromUnixEpochDate, int startSecond, int? endSecond,
            bool isRecurring, TimeZoneInfo holidayTimeZone)
        {
            Name = name;
            IsRecurring = isRecurring;
            (StartTime, EndTime) = CalculateStartAndEndDateTime(dayNumberFromUnixEpochDate, startSecond, endSecond, holidayTimeZone);
        }

        public string Name { get; }

        /// <summary>
        /// Only stored: the computed interval covers the single given day whether or not this is
        /// set.
        /// </summary>
        public bool IsRecurring { get; }

        /// <summary>
        /// Example: day 19000 with startSecond 3600 and no endSecond starts at 01:00 on that day
        /// and ends exactly one day later. With endSecond 7200 it ends at 02:00 on the same day.
        /// </summary>
        private static (DateTimeWithTimeZone startDateTime, DateTimeWithTimeZone endDateTime) CalculateStartAndEndDateTime(long dayNumberFromUnixEpochDate, int startSecond, int? endSecond, TimeZoneInfo holidayTimeZone)
        {
            var dayDate = UnixEpochDate.AddDays(dayNumberFromUnixEpochDate);
            var dayDateTime = new DateTimeWithTimeZone(dayDate, holidayTimeZone);
            var startDateTime = dayDateTime.AddSeconds(startSecond);
            var endDateTime = endSecond.HasValue
                ? dayDateTime.AddSeconds(endSecond.Value)
                : startDateTime + TimeSpanBuilder.Day(1);
            return (startDateTime, endDateTime);
        }
    }
}
