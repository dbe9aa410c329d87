/*
 * Extension methods that place symbol holidays on the calendar and test them against times and
 * intervals. Every query goes through GetHolidayIntervalInTargetDateTimeYear, which projects a
 * recurring holiday onto a requested year and passes a one-off holiday through only when it
 * touches that year. A projected holiday may run into the next year, so lookups also try the
 * previous year. The interval searches walk the array in order and stop or return early, so they
 * expect holidays sorted by start.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Time;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.TradingSessions
{
   public static class SymbolHolidaysExtensions
   {
      /// <summary>
      /// The previous year is checked because a recurring holiday that crosses New Year is
      /// projected into the year it starts. For a Dec 30 to Jan 2 holiday and a time of Jan 1 2024,
      /// the 2024 projection (Dec 30 2024 to Jan 2 2025) misses, but the 2023 one (Dec 30 2023 to
      /// Jan 2 2024) contains it.
      /// </summary>
      public static bool TakesPlaceAt(this ISymbolHoliday holiday, DateTimeWithTimeZone dateTime)
      {
         IDateTimeWithTimeZoneInterval? holidayIntervalInTargetDateTimeYear = GetHolidayIntervalInTargetDateTimeYear(holiday, dateTime.DateTimeInUtc.Year);
         IDateTimeWithTimeZoneInterval? holidayIntervalInPreviousYear = GetHolidayIntervalInTargetDateTimeYear(holiday, dateTime.DateTimeInUtc.Year - 1);
         return (holidayIntervalInTargetDateTimeYear != null && holidayIntervalInTargetDateTimeYear.ContainsDateTime(dateTime)) ||
                (holidayIntervalInPreviousYear != null && holidayIntervalInPreviousYear.ContainsDateTime(dateTime));
      }

      /// <summary>
      /// Takes the first holiday in array order whose interval in the previous year, then in the
      /// current year, has not ended yet. Failing that, it takes the first holiday projected into
      /// the next year. The result depends on the holidays being sorted by start.
      /// </summary>
      public static IDateTimeWithTimeZoneInterval? TryToGetNearestHolidayIntervalStartingFromDate(this ISymbolHoliday[] holidays,
         DateTimeWithTimeZone dateTime)
      {
         // The final fallback yields null only when no holiday maps into the next year, for
         // example when the array is empty.
         int targetYear = dateTime.DateTimeInUtc.Year;
         return holidays.Select(holiday => GetHolidayIntervalInTargetDateTimeYear(holiday, targetYear - 1))
                        .FirstOrDefault(holidayInterval => holidayInterval?.EndTime >= dateTime) ??
                holidays.Select(holiday => GetHolidayIntervalInTargetDateTimeYear(holiday, targetYear))
                        .FirstOrDefault(holidayInterval => holidayInterval?.EndTime >= dateTime) ??
                holidays.Select(holiday => GetHolidayIntervalInTargetDateTimeYear(holiday, targetYear + 1))
                        .FirstOrDefault(holidayInterval => holidayInterval != null);
      }

      /// <summary>
      /// Collects holidays that intersect the interval by scanning the start year and, if the
      /// interval crosses into another year, the end year too. An empty array gives an empty list.
      /// </summary>
      public static List<ISymbolHoliday> GetHolidaysOnInterval(this ISymbolHoliday[] holidays, IDateTimeWithTimeZoneInterval interval)
      {
         List<ISymbolHoliday> holidaysOnInterval = new List<ISymbolHoliday>();
         if (holidays.IsEmpty())
            return holidaysOnInterval;

         int intervalStartYear = interval.StartTime.DateTimeInUtc.Year;
         holidaysOnInterval.AddRange(GetHolidaysOnIntervalInsideTargetYear(holidays, interval, intervalStartYear));

         int intervalEndYear = interval.EndTime.DateTimeInUtc.Year;
         if(intervalStartYear != intervalEndYear)
            holidaysOnInterval.AddRange(GetHolidaysOnIntervalInsideTargetYear(holidays, interval, intervalEndYear));

         return holidaysOnInterval;
      }

      /// <summary>
      /// Skips holidays with no projection for the year or that end before the interval starts.
      /// Stops at the first holiday whose own start lies past the interval end.
      /// </summary>
      private static IEnumerable<ISymbolHoliday> GetHolidaysOnIntervalInsideTargetYear(IEnumerable<ISymbolHoliday> holidays,
         IDateTimeWithTimeZoneInterval interval, int targetYear)
      {
         List<ISymbolHoliday> holidaysOnInterval = new List<ISymbolHoliday>();
         foreach (var holiday in holidays)
         {
            IDateTimeWithTimeZoneInterval? holidayInterval = GetHolidayIntervalInTargetDateTimeYear(holiday, targetYear);
            if (holidayInterval == null)
               continue;

            if (holidayInterval.EndTime < interval.StartTime)
               continue;

            if (holidayInterval.Intersects(interval))
               holidaysOnInterval.Add(holiday);

            if (holiday.StartTime > interval.EndTime)
               break;
         }

         return holidaysOnInterval;
      }

      /// <summary>
      /// Returns the earliest part of the interval not covered by holidays, or null if holidays
      /// cover all of it. The result is passed through the previous year, then the start year, then
      /// the year of the trimmed start if that moved into another year.
      /// </summary>
      public static IDateTimeWithTimeZoneInterval? TryToGetFreeFromHolidaysSubInterval(this ISymbolHoliday[] holidays,
         IDateTimeWithTimeZoneInterval interval)
      {
         if (holidays.IsEmpty())
            return interval;

         int intervalStartYear = interval.StartTime.DateTimeInUtc.Year;
         IDateTimeWithTimeZoneInterval? freeFromHolidaysSubInterval = 
            TryToGetFreeFromHolidaysSubIntervalInTargetYear(holidays, interval, intervalStartYear - 1);
         if (freeFromHolidaysSubInterval == null)
            return null;

         freeFromHolidaysSubInterval = TryToGetFreeFromHolidaysSubIntervalInTargetYear(holidays, freeFromHolidaysSubInterval, intervalStartYear);
         if (freeFromHolidaysSubInterval == null)
            return null;
         
         int intervalEndYear = freeFromHolidaysSubInterval.StartTime.DateTimeInUtc.Year;
         if (intervalEndYear != intervalStartYear) 
            freeFromHolidaysSubInterval = TryToGetFreeFromHolidaysSubIntervalInTargetYear(holidays, freeFromHolidaysSubInterval, intervalEndYear);

         return freeFromHolidaysSubInterval;
      }

      private static IDateTimeWithTimeZoneInterval? TryToGetFreeFromHolidaysSubIntervalInTargetYear(IEnumerable<ISymbolHoliday> holidays,
         IDateTimeWithTimeZoneInterval interval, int targetYear)
      {
         foreach (var holiday in holidays)
         {
            IDateTimeWithTimeZoneInterval? holidayInterval = GetHolidayIntervalInTargetDateTimeYear(holiday, targetYear);
            if (holidayInterval == null)
               continue;

            if (holidayInterval.EndTime < interval.StartTime)
               continue;

            // With sorted input, a holiday that begins after the interval ends means no later one
            // can overlap, so the interval stands.
            if (holidayInterval.StartTime > interval.EndTime)
               return interval;

            // The holiday starts inside the interval, so the free part is the piece before it. For
            // example, 09:00-17:00 against a 12:00-13:00 holiday gives 09:00-12:00.
            if (!holidayInterval.ContainsDateTime(interval.StartTime))
               return interval.TrimEndTimeBy(holidayInterval.StartTime);

            // A holiday covering both ends leaves no free time.
            if (holidayInterval.ContainsDateTime(interval.EndTime))
               return null;

            // The holiday covers only the start, so the start moves to the holiday end and the
            // scan goes on. For example, 09:00-17:00 after an 08:00-10:00 holiday becomes
            // 10:00-17:00.
            interval = interval.TrimStartTimeBy(holidayInterval.EndTime);
         }

         return interval;
      }

      private static IDateTimeWithTimeZoneInterval? GetHolidayIntervalInTargetDateTimeYear(this ISymbolHoliday holiday, int year)
      {
         if (holiday.IsRecurring)
            return ConvertRecurringHolidayDatesToDateTimeYear(holiday, year);

         if (holiday.StartTime.DateTimeInUtc.Year == year || holiday.EndTime.DateTimeInUtc.Year == year)
            return holiday;

         return null;
      }

      private static IDateTimeWithTimeZoneInterval ConvertRecurringHolidayDatesToDateTimeYear(this IDateTimeWithTimeZoneInterval holiday,
         int year)
      {
         DateTimeWithTimeZone startTime = holiday.StartTime.MoveToYear(year);
         DateTimeWithTimeZone endTime = holiday.EndTime.MoveToYear(year);

         // An end earlier than the start after moving means the holiday wraps past New Year, so
         // the end goes into the following year.
         if (startTime > endTime)
            endTime = endTime.MoveToYear(year + 1);

         return new DateTimeWithTimeZoneInterval(startTime, endTime);
      }
   }
}
