using System;
using System.Collections.Generic;
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;

namespace Mobile.ViewModels.Chart.Extensions
{
    /// <summary>
    /// Where the period separators stand: at the first bar of each day for periods under an hour, of each
    /// week for periods under a day, of each month for longer ones (in the user's time).
    /// </summary>
    public static class PeriodSeparatorCalculationService
    {
        public static IEnumerable<DateTime> GetPeriodSeparatorTimes(DateTime startDate, DateTime endDate, IEnumerable<DateTime> openTimes,
            ChartFramePeriod framePeriod, TimeSpan userTimeOffset)
        {
            var unit = GetUnit(framePeriod);
            long? previous = null;
            foreach (var openTime in openTimes)
            {
                var key = GetKey(openTime + userTimeOffset, unit);
                if (previous.HasValue && key != previous && openTime >= startDate && openTime <= endDate)
                    yield return openTime;
                previous = key;
            }
        }

        private enum Unit { Day, Week, Month }

        private static Unit GetUnit(ChartFramePeriod framePeriod)
        {
            if (framePeriod is ChartFramePeriod<TimeFrame> timeFrame)
            {
                var minutes = timeFrame.Value.ToMinutes();
                return minutes < 60 ? Unit.Day : minutes < 24 * 60 ? Unit.Week : Unit.Month;
            }
            return Unit.Day;
        }

        private static long GetKey(DateTime time, Unit unit) => unit switch
        {
            Unit.Day => time.Date.Ticks,
            Unit.Week => time.Date.AddDays(-(((int)time.DayOfWeek + 6) % 7)).Ticks,
            _ => time.Year * 12 + time.Month
        };
    }
}
