/*
 * Converts between System.DayOfWeek and the protobuf ProtoDayOfWeek enum. It also turns a value
 * plus a separate specified flag into a nullable number. The nullable day overload maps null to
 * NONE and otherwise delegates to the non-nullable overload, so both overloads share one mapping
 * table.
 */
using System;
using Core.Connection.Protobuf.Server.Common;

namespace Core.Connection.Protobuf.Server.Extensions
{
    public static class DayOfWeekExtention
    {
        public static ProtoDayOfWeek ToProtoDayOfWeek(this DayOfWeek day)
        {
            switch (day)
            {
                case DayOfWeek.Monday:
                    return ProtoDayOfWeek.MONDAY;
                case DayOfWeek.Tuesday:
                    return ProtoDayOfWeek.TUESDAY;
                case DayOfWeek.Wednesday:
                    return ProtoDayOfWeek.WEDNESDAY;
                case DayOfWeek.Thursday:
                    return ProtoDayOfWeek.THURSDAY;
                case DayOfWeek.Friday:
                    return ProtoDayOfWeek.FRIDAY;
                case DayOfWeek.Saturday:
                    return ProtoDayOfWeek.SATURDAY;
                case DayOfWeek.Sunday:
                    return ProtoDayOfWeek.SUNDAY;
                default:
                    // Reached only for values outside the seven named days, for example a cast
                    // such as (DayOfWeek)7.
                    throw new ArgumentException(nameof(day));
            }
        }

        public static ProtoDayOfWeek ToProtoDayOfWeek(this DayOfWeek? day)
        {
            if (day == null)
            {
                return ProtoDayOfWeek.NONE;
            }

            return day.Value.ToProtoDayOfWeek();
        }
    }
}
namespace Core.Connection.Protobuf.Server.Extensions
{
    public static class NumericExtensions
    {
        /// <summary>
        /// Returns null whenever the flag is false, whatever the value: (5, false) gives null and
        /// (5, true) gives 5, and the long version behaves the same way.
        /// </summary>
        public static int? ToIntIfSpecified(this int value, bool isSpecified)
        {
            if (!isSpecified)
            {
                return null;
            }

            return value;
        }

        public static long? ToLongIfSpecified(this long value, bool isSpecified)
        {
            if (!isSpecified)
            {
                return null;
            }

            return value;
        }
    }
}
