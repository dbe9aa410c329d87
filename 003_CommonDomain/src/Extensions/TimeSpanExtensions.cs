/*
 * Formats a latency as total milliseconds plus " ms", e.g. 1.5 s gives "1500 ms", or "N/A" when
 * there is no value.
 */
using System;

namespace Common.Domain.Extensions
{
    public static class TimeSpanExtensions
    {
        public static string ToLatencyString(this TimeSpan latency)
        {
            return latency.TotalMilliseconds + " ms";
        }

        public static string ToLatencyString(this TimeSpan? latency)
        {
            return latency.HasValue ? latency.Value.ToLatencyString() : "N/A";
        }
    }
}
