/*
 * Maps each TimeFrame to a category, a length in minutes, a history loading span, and short and
 * localized names, and aligns a timestamp to the open time of the bar containing it.
 * CutToOpenByNewYorkRegardlessIsInvalidTime picks its rule from GetTimeFrameType and sizes bars
 * with GetLengthInMinutes, placing boundaries at hour 17 of the input's clock. Minute frames count
 * from a weekly anchor, hour frames and Daily count from 17:00, and Day2 and Day3 restart at each
 * month start. Weekly and Monthly shift by seven hours to a midnight boundary and back. ToMinutes
 * and FromMinutesToTimeFrame invert each other.
 */
using System;
using Common.Domain.Extensions;
using Common.Domain.Time;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;

namespace Common.Domain.TrendBars
{
    public static class TimeFrameExtensions
    {
        /// <summary>
        /// Hour of day at which bars in CutToOpenByNewYorkRegardlessIsInvalidTime start a new day;
        /// 17 + 7 = 24, which is why the seven-hour shifts below map 17:00 to midnight.
        /// </summary>
        private const int _5PM = 17;

        /// <summary>
        /// Groups each frame by the unit of its length; CutToOpenByNewYorkRegardlessIsInvalidTime
        /// chooses its alignment rule from this result. Any value not listed throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static TimeFrameType GetTimeFrameType(this TimeFrame timeFrame)
        {
            switch (timeFrame)
            {
                case TimeFrame.Minute:
                case TimeFrame.Minute2:
                case TimeFrame.Minute3:
                case TimeFrame.Minute4:
                case TimeFrame.Minute5:
                case TimeFrame.Minute10:
                case TimeFrame.Minute15:
                case TimeFrame.Minute30:
                case TimeFrame.Minute6:
                case TimeFrame.Minute7:
                case TimeFrame.Minute8:
                case TimeFrame.Minute9:
                case TimeFrame.Minute20:
                case TimeFrame.Minute45:
                    return TimeFrameType.MinutesTimeFrame;
                case TimeFrame.Hour:
                case TimeFrame.Hour4:
                case TimeFrame.Hour12:
                case TimeFrame.Hour2:
                case TimeFrame.Hour3:
                case TimeFrame.Hour6:
                case TimeFrame.Hour8:
                    return TimeFrameType.HoursTimeFrame;
                case TimeFrame.Daily:
                case TimeFrame.Day2:
                case TimeFrame.Day3:
                    return TimeFrameType.DaysTimeFrame;
                case TimeFrame.Weekly:
                case TimeFrame.Monthly:
                    return TimeFrameType.LargeTimeFrame;
                default:
                    throw new ArgumentOutOfRangeException(nameof(timeFrame));
            }
        }

        /// <summary>
        /// Null in gives null out; otherwise defers to the non-nullable overload.
        /// </summary>
        public static int? ToMinutes(this TimeFrame? timeFrame)
        {
            if (timeFrame == null)
            {
                return null;
            }
            return timeFrame.Value.ToMinutes();
        }

        /// <summary>
        /// Orders frames by length rather than by enum value: Hour against Minute45 compares 60
        /// with 45 and gives a positive result.
        /// </summary>
        public static int CompareByMinutesTo(this TimeFrame x, TimeFrame y)
        {
            return x.ToMinutes().CompareTo(y.ToMinutes());
        }

        /// <summary>
        /// Monthly counts as 30 days here (43200), while GetLengthInMinutes returns 44640 (31 days)
        /// for the same frame, so the two methods are not interchangeable for Monthly.
        /// </summary>
        public static int ToMinutes(this TimeFrame timeFrame)
        {
            switch (timeFrame)
            {
                case TimeFrame.Minute:
                    return 1;
                case TimeFrame.Minute2:
                    return 2;
                case TimeFrame.Minute3:
                    return 3;
                case TimeFrame.Minute4:
                    return 4;
                case TimeFrame.Minute5:
                    return 5;
                case TimeFrame.Minute6:
                    return 6;
                case TimeFrame.Minute7:
                    return 7;
                case TimeFrame.Minute8:
                    return 8;
                case TimeFrame.Minute9:
                    return 9;
                case TimeFrame.Minute10:
                    return 10;
                case TimeFrame.Minute15:
                    return 15;
                case TimeFrame.Minute20:
                    return 20;
                case TimeFrame.Minute30:
                    return 30;
                case TimeFrame.Minute45:
                    return 45;
                case TimeFrame.Hour:
                    return 60;
                case TimeFrame.Hour2:
                    return 60 * 2;
                case TimeFrame.Hour3:
                    return 60 * 3;
                case TimeFrame.Hour4:
                    return 60 * 4;
                case TimeFrame.Hour6:
                    return 60 * 6;
                case TimeFrame.Hour8:
                    return 60 * 8;
                case TimeFrame.Hour12:
                    return 60 * 12;
                case TimeFrame.Daily:
                    return 60 * 24;
                case TimeFrame.Day2:
                    return 60 * 48;
                case TimeFrame.Day3:
                    return 60 * 72;
                case TimeFrame.Weekly:
                    return 60 * 24 * 7;
                case TimeFrame.Monthly:
                    return 60 * 24 * 30;
                default:
                    throw new ArgumentOutOfRangeException(nameof(timeFrame));
            }
        }

        /// <summary>
        /// Inverse of ToMinutes: only the exact listed counts map back, so 43200 gives Monthly
        /// while 44640 or 90 throws ArgumentOutOfRangeException.
        /// </summary>
        public static TimeFrame FromMinutesToTimeFrame(this int minutes)
        {
            switch (minutes)
            {
                case 1:
                    return TimeFrame.Minute;
                case 2:
                    return TimeFrame.Minute2;
                case 3:
                    return TimeFrame.Minute3;
                case 4:
                    return TimeFrame.Minute4;
                case 5:
                    return TimeFrame.Minute5;
                case 6:
                    return TimeFrame.Minute6;
                case 7:
                    return TimeFrame.Minute7;
                case 8:
                    return TimeFrame.Minute8;
                case 9:
                    return TimeFrame.Minute9;
                case 10:
                    return TimeFrame.Minute10;
                case 15:
                    return TimeFrame.Minute15;
                case 20:
                    return TimeFrame.Minute20;
                case 30:
                    return TimeFrame.Minute30;
                case 45:
                    return TimeFrame.Minute45;
                case 60:
                    return TimeFrame.Hour;
                case 60 * 2:
                    return TimeFrame.Hour2;
                case 60 * 3:
                    return TimeFrame.Hour3;
                case 60 * 4:
                    return TimeFrame.Hour4;
                case 60 * 6:
                    return TimeFrame.Hour6;
                case 60 * 8:
                    return TimeFrame.Hour8;
                case 60 * 12:
                    return TimeFrame.Hour12;
                case 60 * 24:
                    return TimeFrame.Daily;
                case 60 * 48:
                    return TimeFrame.Day2;
                case 60 * 72:
                    return TimeFrame.Day3;
                case 60 * 24 * 7:
                    return TimeFrame.Weekly;
                case 60 * 24 * 30:
                    return TimeFrame.Monthly;
                default:
                    throw new ArgumentOutOfRangeException(nameof(minutes));
            }
        }

        /// <summary>
        /// Span of history to load per frame, longer for longer frames. Minute45 and Hour share 68
        /// days, and from Hour through Hour8 it is 68 days per hour of frame length, e.g. Hour4
        /// gives 272. Unknown values throw without a parameter name.
        /// </summary>
        public static TimeSpan ToLoadingTimeSpan(this TimeFrame timeFrame)
        {
            switch (timeFrame)
            {
                case TimeFrame.Minute:
                case TimeFrame.Minute2:
                case TimeFrame.Minute3:
                case TimeFrame.Minute4:
                case TimeFrame.Minute5:
                case TimeFrame.Minute6:
                case TimeFrame.Minute7:
                    return TimeSpanBuilder.Days(7);
                case TimeFrame.Minute8:
                    return TimeSpanBuilder.Days(8);
                case TimeFrame.Minute9:
                    return TimeSpanBuilder.Days(9);
                case TimeFrame.Minute10:
                    return TimeSpanBuilder.Days(11);
                case TimeFrame.Minute15:
                    return TimeSpanBuilder.Days(17);

                case TimeFrame.Minute20:
                case TimeFrame.Minute30:
                    return TimeSpanBuilder.Days(34);
                case TimeFrame.Minute45:
                    return TimeSpanBuilder.Days(68);
                case TimeFrame.Hour:
                    return TimeSpanBuilder.Days(68);
                case TimeFrame.Hour2:
                    return TimeSpanBuilder.Days(136);
                case TimeFrame.Hour3:
                    return TimeSpanBuilder.Days(204);
                case TimeFrame.Hour4:
                    return TimeSpanBuilder.Days(272);
                case TimeFrame.Hour6:
                    return TimeSpanBuilder.Days(408);
                case TimeFrame.Hour8:
                    return TimeSpanBuilder.Days(544);
                case TimeFrame.Hour12:
                    return TimeSpanBuilder.Days(1000);
                case TimeFrame.Daily:
                    return TimeSpanBuilder.Days(2000);
                case TimeFrame.Day2:
                    return TimeSpanBuilder.Days(4000);
                case TimeFrame.Day3:
                    return TimeSpanBuilder.Days(6000);
                case TimeFrame.Weekly:
                    return TimeSpanBuilder.Days(14000);
                case TimeFrame.Monthly:
                    return TimeSpanBuilder.Days(60000);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Keep string corresponding by <see cref="TimeFrame"/> order.
        /// </summary>
        public static string ToShortName(this TimeFrame timeFrame)
        {
            // Case separates units: lowercase m and h for minutes and hours, uppercase D, W and M
            // for days, weeks and months, so "m1" is one minute and "M1" is one month. Unknown
            // values throw InvalidOperationException rather than ArgumentOutOfRangeException.
            switch (timeFrame)
            {
                case TimeFrame.Minute:
                    return "m1";
                case TimeFrame.Minute2:
                    return "m2";
                case TimeFrame.Minute3:
                    return "m3";
                case TimeFrame.Minute4:
                    return "m4";
                case TimeFrame.Minute5:
                    return "m5";
                case TimeFrame.Minute6:
                    return "m6";
                case TimeFrame.Minute7:
                    return "m7";
                case TimeFrame.Minute8:
                    return "m8";
                case TimeFrame.Minute9:
                    return "m9";
                case TimeFrame.Minute10:
                    return "m10";
                case TimeFrame.Minute15:
                    return "m15";
                case TimeFrame.Minute20:
                    return "m20";
                case TimeFrame.Minute30:
                    return "m30";
                case TimeFrame.Minute45:
                    return "m45";
                case TimeFrame.Hour:
                    return "h1";
                case TimeFrame.Hour2:
                    return "h2";
                case TimeFrame.Hour3:
                    return "h3";
                case TimeFrame.Hour4:
                    return "h4";
                case TimeFrame.Hour6:
                    return "h6";
                case TimeFrame.Hour8:
                    return "h8";
                case TimeFrame.Hour12:
                    return "h12";
                case TimeFrame.Daily:
                    return "D1";
                case TimeFrame.Day2:
                    return "D2";
                case TimeFrame.Day3:
                    return "D3";
                case TimeFrame.Weekly:
                    return "W1";
                case TimeFrame.Monthly:
                    return "M1";
                default:
                    throw new InvalidOperationException($"not found {timeFrame}");
            }
        }

        public static string ToLongName(this TimeFrame timeFrame)
        {
            // Returns a localized display name from MobileStrings; unknown values throw
            // InvalidOperationException.
            switch (timeFrame)
            {
                case TimeFrame.Minute:
                    return MobileStrings.Chart_1Minute;
                case TimeFrame.Minute2:
                    return MobileStrings.Chart_2Minutes;
                case TimeFrame.Minute3:
                    return MobileStrings.Chart_3Minutes;
                case TimeFrame.Minute4:
                    return MobileStrings.Chart_4Minutes;
                case TimeFrame.Minute5:
                    return MobileStrings.Chart_5Minutes;
                case TimeFrame.Minute6:
                    return MobileStrings.Chart_6Minutes;
                case TimeFrame.Minute7:
                    return MobileStrings.Chart_7Minutes;
                case TimeFrame.Minute8:
                    return MobileStrings.Chart_8Minutes;
                case TimeFrame.Minute9:
                    return MobileStrings.Chart_9Minutes;
                case TimeFrame.Minute10:
                    return MobileStrings.Chart_10Minutes;
                case TimeFrame.Minute15:
                    return MobileStrings.Chart_15Minutes;
                case TimeFrame.Minute20:
                    return MobileStrings.Chart_20Minutes;
                case TimeFrame.Minute30:
                    return MobileStrings.Chart_30Minutes;
                case TimeFrame.Minute45:
                    return MobileStrings.Chart_45Minutes;
                case TimeFrame.Hour:
                    return MobileStrings.Chart_1Hour;
                case TimeFrame.Hour2:
                    return MobileStrings.Chart_2Hours;
                case TimeFrame.Hour3:
                    return MobileStrings.Chart_3Hours;
                case TimeFrame.Hour4:
                    return MobileStrings.Chart_4Hours;
                case TimeFrame.Hour6:
                    return MobileStrings.Chart_6Hours;
                case TimeFrame.Hour8:
                    return MobileStrings.Chart_8Hours;
                case TimeFrame.Hour12:
                    return MobileStrings.Chart_12Hours;
                case TimeFrame.Daily:
                    return MobileStrings.Chart_Daily;
                case TimeFrame.Day2:
                    return MobileStrings.Chart_2Days;
                case TimeFrame.Day3:
                    return MobileStrings.Chart_3Days;
                case TimeFrame.Weekly:
                    return MobileStrings.Chart_Weekly;
                case TimeFrame.Monthly:
                    return MobileStrings.Chart_Monthly;
                default:
                    throw new InvalidOperationException($"not found {timeFrame}");
            }
        }

        /// <summary>
        /// Bar length used by the alignment arithmetic. Values match ToMinutes except Monthly,
        /// which is 44640 (31 days); the Monthly alignment path does not use it.
        /// </summary>
        public static int GetLengthInMinutes(this TimeFrame timeFrame)
        {
            switch (timeFrame)
            {
                case TimeFrame.Minute:
                    return 1;
                case TimeFrame.Minute2:
                    return 2;
                case TimeFrame.Minute3:
                    return 3;
                case TimeFrame.Minute4:
                    return 4;
                case TimeFrame.Minute5:
                    return 5;
                case TimeFrame.Minute6:
                    return 6;
                case TimeFrame.Minute7:
                    return 7;
                case TimeFrame.Minute8:
                    return 8;
                case TimeFrame.Minute9:
                    return 9;
                case TimeFrame.Minute10:
                    return 10;
                case TimeFrame.Minute15:
                    return 15;
                case TimeFrame.Minute20:
                    return 20;
                case TimeFrame.Minute30:
                    return 30;
                case TimeFrame.Minute45:
                    return 45;
                case TimeFrame.Hour:
                    return 60;
                case TimeFrame.Hour2:
                    return 120;
                case TimeFrame.Hour3:
                    return 180;
                case TimeFrame.Hour4:
                    return 240;
                case TimeFrame.Hour6:
                    return 360;
                case TimeFrame.Hour8:
                    return 480;
                case TimeFrame.Hour12:
                    return 720;
                case TimeFrame.Daily:
                    return 1440;
                case TimeFrame.Day2:
                    return 2880;
                case TimeFrame.Day3:
                    return 4320;
                case TimeFrame.Weekly:
                    return 10080;
                case TimeFrame.Monthly:
                    return 44640;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Adds seven hours so that 17:00 becomes 00:00 of the next day, turning a 17:00 boundary
        /// into a calendar-day boundary.
        /// </summary>
        private static DateTime ToNewYorkMidnight(DateTime date)
        {
            return date.AddHours(7);
        }
        /// <summary>
        /// Drops the time of day; the three-argument constructor also leaves Kind as Unspecified.
        /// </summary>
        private static DateTime GetStartOfTheMonthInLocal(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, 1);
        }

        /// <summary>
        /// Undoes ToNewYorkMidnight: midnight of a day becomes 17:00 of the previous day.
        /// </summary>
        private static DateTime ToNewYorkOpenTime(DateTime dateWithRestart)
        {
            return dateWithRestart.AddHours(-7);
        }

        /// <summary>
        /// Aligns date down to the start of its bar. Each branch builds a new DateTime and does not
        /// copy date's Kind, and the minute branch relies on ThisWeekMonday, the weekly branch on
        /// GetStartOfTheWeekInLocal.
        /// </summary>
        public static DateTime CutToOpenByNewYorkRegardlessIsInvalidTime(this TimeFrame timeFrame, DateTime date)
        {
            var timeFrameType = GetTimeFrameType(timeFrame);
            if (timeFrameType == TimeFrameType.MinutesTimeFrame)
            {
                // The anchor is one day before ThisWeekMonday's result, plus 17 hours: Sunday
                // 17:00 when that result is Monday at midnight.
                var monday = date.ThisWeekMonday().AddDays(-1);
                var time = monday.AddHours(_5PM);
                var difference = (date - time).TotalMinutes;
                var differenceTruncated = (int)System.Math.Truncate(difference);
                var lengthInMinutes = timeFrame.GetLengthInMinutes();
                // Rounds the elapsed minutes down to a multiple of the bar length. Example:
                // Minute15 at Monday 09:07:30 is 967.5 minutes after Sunday 17:00, truncated to
                // 967; 967 % 15 = 7 gives 960, so the result is Monday 09:00. If date is earlier
                // than the anchor, the difference is negative and C# % keeps the dividend's sign,
                // so the result is the anchor itself.
                var endNumber = differenceTruncated - differenceTruncated % lengthInMinutes;

                return time.AddMinutes(endNumber);
            }

            if (timeFrameType == TimeFrameType.HoursTimeFrame || timeFrame == TimeFrame.Daily)
            {
                // Hours past the latest bar start, counting bars from 17:00; the + 24 keeps the
                // left side non-negative for hours before 17. Example: Hour4 at 10:xx gives (10 +
                // 7) % 4 = 1, so the bar opens at 09:00. Daily at 10:xx gives 17 % 24 = 17, so it
                // opens at 17:00 the previous day; Daily at 20:xx gives 3, so 17:00 the same day.
                var diff = unchecked(date.Hour + 24 - _5PM) % (timeFrame.GetLengthInMinutes() / 60);

                // will be complete after add diff
                var localDate = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);

                return localDate.AddHours(
                    unchecked(0 - diff)
                );
            }

            if (timeFrameType == TimeFrameType.DaysTimeFrame)
            {
                // Only Day2 and Day3 reach here, since Daily is handled above; dayCount is 2 or 3.
                var dayCount = timeFrame.GetLengthInMinutes() / 60 / 24;
                var localDate = ToNewYorkMidnight(date);
                var localStartMonth = GetStartOfTheMonthInLocal(localDate);

                // On the first days of a month, before one full block fits, the bar opens at the
                // month start, i.e. 17:00 on the previous month's last day.
                if (dayCount > localDate.Day)
                {
                    return ToNewYorkOpenTime(localStartMonth);
                }
                // Counts whole blocks since the month start, so blocks restart every month and the
                // month's last block can be shorter. Example: Day3 at March 10 20:00 shifts to
                // March 11 03:00, which is 10.125 days in; floor(10.125 / 3) = 3, March 1 + 9 days
                // = March 10 00:00, and shifting back gives March 9 17:00.
                var completedDays = System.Math.Floor((localDate - localStartMonth).TotalDays / dayCount);
                var midnigthUtc = new DateTime(localDate.Year, localDate.Month, 1);

                return ToNewYorkOpenTime(midnigthUtc.AddDays(completedDays * dayCount));
            }

            if (timeFrame == TimeFrame.Weekly)
            {
                // Applies the week start from GetStartOfTheWeekInLocal, with Monday as the first
                // day, in the shifted clock, then shifts back by seven hours.
                return ToNewYorkOpenTime(ToNewYorkMidnight(date).GetStartOfTheWeekInLocal(DayOfWeek.Monday));
            }

            if (timeFrame == TimeFrame.Monthly)
            {
                // Example: Jan 31 18:00 shifts to Feb 1 01:00, whose month start is Feb 1 00:00;
                // shifting back gives Jan 31 17:00, while Jan 31 16:00 stays in January and gives
                // Dec 31 17:00.
                return ToNewYorkOpenTime(DateTime.SpecifyKind(GetStartOfTheMonthInLocal(ToNewYorkMidnight(date)), DateTimeKind.Unspecified));
            }

            return ToNewYorkOpenTime(new DateTime(date.Year, date.Month, 1));
        }
    }
}
