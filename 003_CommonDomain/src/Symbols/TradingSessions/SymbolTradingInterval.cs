/*
 * Weekly trading interval stored as second offsets from a week start. Helpers test a second offset
 * against it and turn it into concrete date-times.
 */
using System.Diagnostics;
using Common.Domain.Time;

namespace Common.Domain.Symbols.TradingSessions
{
   [DebuggerDisplay("SymbolTradingInterval({StartSecond}-{EndSecond})")]
   public class SymbolTradingInterval : ISymbolTradingInterval
   {
      public SymbolTradingInterval(int startSecond, int endSecond)
      {
         EndSecond = endSecond;
         StartSecond = startSecond;
      }

      public int StartSecond { get; }
      public int EndSecond { get; }
   }

   public static class SymbolTradingIntervalExtensions
   {
      /// <summary>
      /// Inclusive at both ends: for 3600-7200, both 3600 and 7200 are inside.
      /// </summary>
      public static bool IsInside(this ISymbolTradingInterval interval, int serverUtcNowInWeekSeconds)
      {
         return interval.StartSecond <= serverUtcNowInWeekSeconds && serverUtcNowInWeekSeconds <= interval.EndSecond;
      }

      /// <summary>
      /// The caller chooses the week start; the calculator passes the one found for Sunday.
      /// </summary>
      public static IDateTimeWithTimeZoneInterval GetDateTimeInterval(this ISymbolTradingInterval interval, DateTimeWithTimeZone startOfTheWeek)
      {
         return new DateTimeWithTimeZoneInterval(startOfTheWeek.AddSeconds(interval.StartSecond),
                                                 startOfTheWeek.AddSeconds(interval.EndSecond));
      }
   }
}
