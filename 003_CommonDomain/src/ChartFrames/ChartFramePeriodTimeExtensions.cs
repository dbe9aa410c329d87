using System;
using Common.Domain.TrendBars;

namespace Common.Domain.ChartFrames
{
    /// <summary>
    /// Time spans of chart periods. Time frame periods use their time frame's rules; tick, Renko
    /// and range bars have no time boundary, so they load a minute chart's span and are not aligned.
    /// </summary>
    public static class ChartFramePeriodTimeExtensions
    {
        public static TimeSpan ToLoadingTimeSpan(this ChartFramePeriod chartFramePeriod)
        {
            return (chartFramePeriod.ToTimeFrameOrNull() ?? TimeFrame.Minute).ToLoadingTimeSpan();
        }

        public static DateTime GetStartOfPeriodInUtc(this DateTime utcDate, ChartFramePeriod chartFramePeriod)
        {
            var timeFrame = chartFramePeriod.ToTimeFrameOrNull();
            return timeFrame == null ? utcDate : timeFrame.Value.CutToOpenByNewYorkRegardlessIsInvalidTime(utcDate);
        }
    }
}
