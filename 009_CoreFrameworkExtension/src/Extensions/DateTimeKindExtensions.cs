using System;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Core.Framework.Extension.Extensions
{
    /// <summary>
    /// Checks on the Kind of a DateTime and cuts to the start of a unit; the cuts keep Kind.
    /// </summary>
    public static class DateTimeKindExtensions
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DateTimeKindExtensions));

        /// <summary>
        /// A value of another kind is logged as a developer error, naming the caller.
        /// </summary>
        public static void AssertLocal(this DateTime dateTime, string callerName) => AssertKind(dateTime, DateTimeKind.Local, callerName);

        public static void AssertUtc(this DateTime dateTime, string callerName) => AssertKind(dateTime, DateTimeKind.Utc, callerName);

        public static DateTime TruncateToYear(this DateTime dateTime) => new DateTime(dateTime.Year, 1, 1, 0, 0, 0, dateTime.Kind);

        public static DateTime TruncateToMonth(this DateTime dateTime) => new DateTime(dateTime.Year, dateTime.Month, 1, 0, 0, 0, dateTime.Kind);

        public static DateTime TruncateToMinutes(this DateTime dateTime) => new DateTime(dateTime.Ticks - dateTime.Ticks % TimeSpan.TicksPerMinute, dateTime.Kind);

        private static void AssertKind(DateTime dateTime, DateTimeKind expected, string callerName)
        {
            if (dateTime.Kind != expected)
                _logger.DevError($"{callerName}: expected a {expected} time, got {dateTime.Kind} {dateTime:O}");
        }
    }
}
