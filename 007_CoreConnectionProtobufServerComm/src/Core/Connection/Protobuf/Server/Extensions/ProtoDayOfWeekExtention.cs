/*
 * Maps a ProtoDayOfWeek back to a nullable System.DayOfWeek, so a day sent through
 * DayOfWeekExtention comes back unchanged and NONE comes back as null.
 */
using System;
using Core.Connection.Protobuf.Server.Common;

namespace Core.Connection.Protobuf.Server.Extensions
{
    public static class ProtoDayOfWeekExtention
    {
        public static DayOfWeek? ToNullableDayOfWeek(this ProtoDayOfWeek day)
        {
            switch (day)
            {
                // NONE stands for an absent day and yields null rather than throwing.
                case ProtoDayOfWeek.NONE:
                    return null;
                case ProtoDayOfWeek.MONDAY:
                    return DayOfWeek.Monday;
                case ProtoDayOfWeek.TUESDAY:
                    return DayOfWeek.Tuesday;
                case ProtoDayOfWeek.WEDNESDAY:
                    return DayOfWeek.Wednesday;
                case ProtoDayOfWeek.THURSDAY:
                    return DayOfWeek.Thursday;
                case ProtoDayOfWeek.FRIDAY:
                    return DayOfWeek.Friday;
                case ProtoDayOfWeek.SATURDAY:
                    return DayOfWeek.Saturday;
                case ProtoDayOfWeek.SUNDAY:
                    return DayOfWeek.Sunday;
                // Any value outside the eight listed ones, such as an integer cast to
                // ProtoDayOfWeek, throws with the value's text as the message.
                default:
                    throw new ArgumentException(day.ToString());
            }
        }
    }
}
