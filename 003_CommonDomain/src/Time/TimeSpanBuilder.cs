using System;

namespace Common.Domain.Time
{
    /// <summary>Builds time spans from whole units, so calls read as "Days(7)".</summary>
    public static class TimeSpanBuilder
    {
        public static TimeSpan Days(int days) => TimeSpan.FromDays(days);

        public static TimeSpan Day(int days) => Days(days);
    }
}
