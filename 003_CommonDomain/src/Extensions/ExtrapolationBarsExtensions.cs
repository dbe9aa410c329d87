/*
 * Maps UTC times to global bar indices and back over a repeating trading week. A time is shifted
 * by StartTradingZeroOffset so that day borders fall at 5 PM New York. It is then split into whole
 * weeks since DateTime.MinValue and a position inside the week. CreateWeekIndex builds the sorted
 * bar open times within one week that overlap trading intervals. BarIndexGlobal and BarDateGlobal
 * stay inverse only when they use that same list and the same New York offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.Extensions
{
    public static class ExtrapolationBarsExtensions
    {
        /// <summary>
        /// One week in ticks: 7 × 86400 s × 10^7 ticks/s = 6,048,000,000,000.
        /// </summary>
        private const long WeekTicks = 6048000000000;

        /// <summary>
        /// time shifted for 7 hours to have ONE day borders independent of day light saving time, ONE day border starts in 5 pm by NY
        /// </summary>
        public static TimeSpan ToGlobalStartTrading(this DateTime utc, TimeSpan newYorkUtcOffset)
        {
            // Time since DateTime.MinValue, plus the shift. With a New York offset of -5 h the
            // shift is 2 h, so 22:00 UTC (17:00 New York) lands exactly on a day border.
            return utc - DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc) + StartTradingZeroOffset(newYorkUtcOffset);
        }

        public static DateTime FromGlobalStartTrading(this TimeSpan alignmentDateUtcTicks, TimeSpan newYorkUtcOffset)
        {
            // Subtracts the same shift that ToGlobalStartTrading adds, so the two calls undo each
            // other for the same offset.
            return DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc) + (alignmentDateUtcTicks - StartTradingZeroOffset(newYorkUtcOffset));
        }

        private static TimeSpan StartTradingZeroOffset(TimeSpan newYorkUtcOffset)
        {
            // 7 hour converts 5 PM NY to 00:00 UTC 
            return TimeSpan.FromHours(7) + newYorkUtcOffset;
        }

        public static long BarIndexGlobal(this List<TimeSpan> weekIndex, DateTime utc, TimeSpan newYorkUtcOffset)
        {
            var inWeek = utc.ToGlobalStartTrading(newYorkUtcOffset).Ticks;
            var barsPerWeekShift = inWeek / WeekTicks;
            // Splits the shifted ticks into whole weeks and the remainder inside the current week.
            var barShift = inWeek % WeekTicks;
            checked
            {
                // Global index = weeks × bars per week + bar within the week. With 120 bars per
                // week, week 3 and bar 5 give 365. The checked block throws OverflowException
                // instead of wrapping.
                return barsPerWeekShift * weekIndex.Count + BarIndexInWeek(weekIndex, TimeSpan.FromTicks(barShift));
            }
        }

        public static DateTime BarDateGlobal(this List<TimeSpan> weekIndex, long barGlobalIndex, TimeSpan newYorkUtcOffset)
        {
            // Inverse split: with 120 bars per week, index 365 gives week 3 and bar 5. An empty
            // weekIndex throws DivideByZeroException.
            var barsPerWeekShift = barGlobalIndex / weekIndex.Count;
            var barIndex = (int)(barGlobalIndex % weekIndex.Count);
            checked
            {
                // Rebuilds shifted ticks from the week count plus the bar's open time, then
                // unshifts them back to UTC.
                var barDateInWeek = WeekTicks * barsPerWeekShift + weekIndex[barIndex].Ticks;
                return TimeSpan.FromTicks(barDateInWeek).FromGlobalStartTrading(newYorkUtcOffset);
            }
        }

        private static long BarIndexInWeek(List<TimeSpan> weekIndex, TimeSpan dateInWeek)
        {
            // BinarySearch needs weekIndex sorted ascending. CreateWeekIndex guarantees this by
            // adding open times in increasing order.
            var weekIndexOfEqualBarFrame = weekIndex.BinarySearch(dateInWeek);
            checked
            {
                // On a miss, BinarySearch returns the complement of the next larger element's
                // index, so complement minus one is the bar that opened before dateInWeek. Bars at
                // 0, 60 and 120 min with a time of 90 min give ~(-3) - 1 = 1. A time before the
                // first bar gives -1.
                return weekIndexOfEqualBarFrame >= 0
                    ? weekIndexOfEqualBarFrame
                    : ~weekIndexOfEqualBarFrame - 1;
            }
        }

        /// <summary>
        /// create a week index containing all bars for the bar timeframe -- including extrapolated bars
        /// </summary>
        public static List<TimeSpan> CreateWeekIndex(this ICollection<TimeSpanInterval> tradingIntervals, TimeSpan newYorkUtcOffset, TimeSpan timeTableUtcOffset, TimeSpan frameTimeSpan)
        {
            // Materialized once because it is scanned for every candidate open time.
            var weekCache = TradingWeek(tradingIntervals, timeTableUtcOffset, newYorkUtcOffset).ToList();

            var weekIndex = new List<TimeSpan>();

            var barWeekTicks = TimeSpan.FromTicks(WeekTicks);

            // Steps from week start in frame increments, so frameTimeSpan must be positive or the
            // loop never ends.
            for (var openTime = TimeSpan.Zero; openTime < barWeekTicks; openTime += frameTimeSpan)
            {
                // Keeps a bar whose window overlaps any interval, even partly. With a 1 h frame,
                // the bar opening at 10:00 is kept for an interval of 10:30–11:00.
                var canOpenBar = weekCache.Any(interval => interval.End > openTime && interval.Start < openTime + frameTimeSpan);

                if (canOpenBar)
                {
                    weekIndex.Add(openTime);
                }
            }

            return weekIndex;
        }

        /// <summary>
        /// gets 3 weeks starting 7 days before live minute bars
        /// in neet days UTC offset will be shifted together with timetable -- that is the user expectation.
        /// </summary>
        private static IEnumerable<TimeSpanInterval> TradingWeek(ICollection<TimeSpanInterval> tradingIntervals, TimeSpan timeTableUtcOffset, TimeSpan newYorkUtcOffset)
        {
            // No intervals means trading all week, so every frame gets a bar.
            if (tradingIntervals.Count == 0)
            {
                return new[]
                {
                    new TimeSpanInterval(TimeSpan.Zero, TimeSpan.FromTicks(WeekTicks))
                };
            }

            // The UTC time of 17:00 New York, e.g. 22 h for an offset of -5 h. Intervals are then
            // moved by minus the timetable offset and minus that value.
            var newYorkToUtc = TimeSpan.FromHours(17) - newYorkUtcOffset;
            var timeTableOffset = -timeTableUtcOffset - newYorkToUtc;

            return tradingIntervals.OffsetTradingWeek(timeTableOffset);
        }

        public static IEnumerable<TimeSpanInterval> OffsetTradingWeek(this ICollection<TimeSpanInterval> tradingIntervals, TimeSpan offsetTradingWeek)
        {
            // in moment when at least one of the tree weeks crosses an intervalSlot bar frame we use the intervalSlot
            var prevWeek = IntersectTradingIntervalsWithWeek(tradingIntervals, offsetTradingWeek - TimeSpan.FromDays(7));
            // Copies shifted one week back and one week forward catch intervals pushed past either
            // end of the week. Each copy is clipped to the week, and the three copies are
            // concatenated.
            var live = IntersectTradingIntervalsWithWeek(tradingIntervals, offsetTradingWeek);
            var nextWeek = IntersectTradingIntervalsWithWeek(tradingIntervals, offsetTradingWeek + TimeSpan.FromDays(7));
            return prevWeek.Concat(live).Concat(nextWeek).ToList();
        }

        // area of intersection
        private static IEnumerable<TimeSpanInterval> IntersectTradingIntervalsWithWeek(IEnumerable<TimeSpanInterval> tradingIntervals, TimeSpan offset)
        {
            // Interval ends are clamped to the week. An interval left with start not before end is
            // dropped, so intervals wholly outside the week vanish.
            var intersectionX =
                from tradeInterval in tradingIntervals
                let start = BoundWeek(tradeInterval.Start + offset)
                let end = BoundWeek(tradeInterval.End + offset)
                where start < end
                select new TimeSpanInterval(start, end);

            return intersectionX;
        }

        private static TimeSpan BoundWeek(TimeSpan value)
        {
            // Clamps to the range 0 to 7 days inclusive.
            if (value < TimeSpan.Zero)
            {
                return TimeSpan.Zero;
            }

            var weekTimeSpan = TimeSpan.FromDays(7);

            return value <= weekTimeSpan
                    ? value
                    : weekTimeSpan;
        }
    }
}
