/*
 * Small helpers for DateTimeKey, a DateTime paired with an offset.
 */
namespace Common.Domain.Extensions
{
    using System;
    using TrendBars;

    public static class DateTimeWithIndexExtensions
    {
        public static DateTimeKey ToDateTimeWithZeroOffset(this DateTime dateTime)
        {
            return new DateTimeKey(dateTime, 0);
        }

        public static DateTimeKey AddMinutes(this DateTimeKey dateTimeKey, double minutes)
        {
            // Only the DateTime is shifted. The offset is carried over unchanged.
            return new DateTimeKey(dateTimeKey.DateTime.AddMinutes(minutes), dateTimeKey.Offset);
        }

        public static long Ticks(this DateTimeKey dateTimeKey)
        {
            // The offset is ignored, so two keys that differ only by offset return equal ticks.
            return dateTimeKey.DateTime.Ticks;
        }
    }
}
