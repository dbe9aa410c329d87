/*
 * Calendar helpers on DateTime, mostly working on the date part with weeks that start on Monday;
 * week boundaries are derived from ThisWeekMonday, and time-zone conversion is passed straight to
 * TimeZoneInfo.
 */
using System;
using System.Globalization;

namespace Core.Framework.Extension.Extensions
{
    // ReSharper disable once InconsistentNaming

    public static class DateTimeExtensions
    {
        /// <summary>
        /// Returns the ISO-style week number, in which a week belongs to the year that holds its
        /// Thursday.
        /// </summary>
        public static int WeekOfYear(this DateTime dateTime)
        {
            var firstDayWeek = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(dateTime);

            // Moving Monday to Wednesday three days forward lands on that week's Thursday to
            // Saturday, so a late-December Monday whose Thursday is in January gets week 1 instead
            // of 53.
            if (firstDayWeek is >= DayOfWeek.Monday and <= DayOfWeek.Wednesday) dateTime = dateTime.AddDays(3);

            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(dateTime, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        public static int GetAge(this DateTime dateOfBirth)
        {
            // Packs a date as yyyymmdd, so later dates always give larger numbers.
            static int YearMonthDayToInt(int year, int month, int day) => (year * 100 + month) * 100 + day; // e.g. year = 2016; month = 2; day = 14;

            var maxDate = DateTime.Today;

            // Birth dates today or in the future give 0.
            if (dateOfBirth >= maxDate) return 0;

            var today  = YearMonthDayToInt(maxDate.Year,     maxDate.Month,     maxDate.Day);
            var birthD = YearMonthDayToInt(dateOfBirth.Year, dateOfBirth.Month, dateOfBirth.Day);

            // The lower four digits hold month and day; if this year's birthday has not come yet
            // they borrow from the year digits, so dividing by 10000 gives completed years.
            return (today - birthD) / 10000; // 10000 = YearMonthDayToInt(1, 0, 0);
        }

        public static DateTime LastWeekMonday(this DateTime dateTime)
        {
            var thisWeekMonday = dateTime.ThisWeekMonday();

            return thisWeekMonday.AddDays(-7);
        }

        public static DateTime ThisWeekMonday(this DateTime dateTime)
        {
            var date = dateTime.Date;

            // Sunday is 0 in DayOfWeek, so it maps to 6 days back; other days go back DayOfWeek -
            // 1, e.g. Wednesday (3) goes back 2, so a Sunday belongs to the week of the Monday
            // before it.
            var delta = 0 - ((int)dateTime.DayOfWeek == 0 ? 6 : (int)dateTime.DayOfWeek - 1);

            return date.AddDays(delta);
        }

        public static DateTime NextWeekMonday(this DateTime dateTime)
        {
            var thisWeekMonday = dateTime.ThisWeekMonday();

            return thisWeekMonday.AddDays(7);
        }

        public static DateTime Yesterday(this DateTime dateTime) => dateTime.Date.AddDays(-1);

        public static DateTime Tomorrow(this DateTime dateTime) => dateTime.Date.AddDays(1);

        /// <summary>
        /// Gives 23:59:59.999 of the same day.
        /// </summary>
        public static DateTime EndOfTheDay(this DateTime dateTime) => dateTime.Date.AddDays(1).AddMilliseconds(-1);

        /// <summary>
        /// Gives Sunday 23:59:59.999 of the Monday-based week.
        /// </summary>
        public static DateTime EndOfTheWeek(this DateTime dateTime) => ThisWeekMonday(dateTime).AddDays(7).AddMilliseconds(-1);

        public static DateTime GetStartOfTheWeekInLocal(this DateTime dateTime, DayOfWeek dayOfWeek)
        {
            dateTime = dateTime.Date;
            var diff = (int)dateTime.DayOfWeek - (int)dayOfWeek;

            // Keeps the step back in 0..6: a Sunday week start (0) on a Wednesday (3) goes back 3,
            // and a Monday start (1) on a Sunday (0) gives -1 + 7 = 6.
            if (diff < 0) diff += 7;

            return dateTime.AddDays(0 - diff);
        }

        /// <summary>
        /// Moves to the first Sunday on or after the date (the date itself if it is Sunday), then a
        /// week further, and returns the end of that day, so a Wednesday gives the Sunday 11 days
        /// later.
        /// </summary>
        public static DateTime NextWeekSunday(this DateTime dateTime)
        {
            var date = dateTime.Date;

            while (date.DayOfWeek != DayOfWeek.Sunday) date = date.AddDays(1);

            date = date.AddDays(7);

            return date.EndOfTheDay();
        }

        /// <summary>
        /// Compares calendar dates only; userNow is used as given, with no time-zone conversion.
        /// </summary>
        public static bool IsToday(this DateTime dateTime, DateTime userNow) => dateTime.Date == userNow.Date;

        public static bool IsYesterday(this DateTime dateTime, DateTime userNow) => dateTime.Date == userNow.Date.AddDays(-1);

        public static bool IsTomorrow(this DateTime dateTime, DateTime userNow) => dateTime.Date == userNow.Date.AddDays(1);

        public static DateTime Min(DateTime first, DateTime second) => first < second ? first : second;

        public static DateTime Max(DateTime first, DateTime second) => first > second ? first : second;

        /// <summary>
        /// TimeZoneInfo throws ArgumentException when dateTime.Kind does not agree with the source
        /// zone, e.g. a Utc value with a non-UTC source.
        /// </summary>
        public static DateTime ConvertTime(this DateTime dateTime, TimeZoneInfo source, TimeZoneInfo target) => TimeZoneInfo.ConvertTime(dateTime, source, target);
        public static DateTime ConvertTimeToUtc(this DateTime dateTime, TimeZoneInfo source) => TimeZoneInfo.ConvertTimeToUtc(dateTime, source);
        public static DateTime ConvertTimeFromUtc(this DateTime dateTime, TimeZoneInfo source) => TimeZoneInfo.ConvertTimeFromUtc(dateTime, source);
    }
}
