/*
 * Extension methods that turn int and double numbers into TimeSpan values. For example,
 * 0.2.Seconds() is 200 milliseconds and 1.Second() equals 1.Seconds(). The double overloads allow
 * fractional amounts.
 */
using System;

namespace Core.Framework.Extension.Extensions
{
    /// <summary>
    /// Reads numbers as durations: 500.Milliseconds(), 0.2.Seconds(), 1.Second().
    /// </summary>
    public static class TimeSpanExtensions
    {
        public static TimeSpan Milliseconds(this int value) => TimeSpan.FromMilliseconds(value);
        public static TimeSpan Milliseconds(this double value) => TimeSpan.FromMilliseconds(value);
        /// <summary>
        /// Singular spelling for readable code; it gives the same result as Seconds.
        /// </summary>
        public static TimeSpan Second(this int value) => TimeSpan.FromSeconds(value);
        public static TimeSpan Seconds(this int value) => TimeSpan.FromSeconds(value);
        public static TimeSpan Seconds(this double value) => TimeSpan.FromSeconds(value);
        public static TimeSpan Minutes(this int value) => TimeSpan.FromMinutes(value);
        public static TimeSpan Minutes(this double value) => TimeSpan.FromMinutes(value);
    }
}
