/*
 * Answers trading-session questions about a symbol at the current server time. Each public method
 * of TradingSessionsCalculator throws unless ready, reads server now in the symbol's schedule time
 * zone, and hands it to TradingSessionsService or to the holiday and interval helpers.
 * TradingSessionsService asks the current-session service whether a session contains that time,
 * and the next-session service for the following session. Each answer comes back as a
 * TradingSessionInfo pairing the weekly interval with a concrete date-time interval.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.TradingSessions
{
   /// <summary>
   /// Pairs a weekly second-offset interval with a concrete date-time interval. Being a struct, it
   /// travels as a nullable value where no session exists.
   /// </summary>
   public readonly struct TradingSessionInfo
   {
      public TradingSessionInfo(ISymbolTradingInterval tradingInterval,
         IDateTimeWithTimeZoneInterval tradingTimeLimitsInterval)
      {
         TradingInterval = tradingInterval;
         TradingTimeLimitsInterval = tradingTimeLimitsInterval;
      }

      public ISymbolTradingInterval TradingInterval { get; }
      public IDateTimeWithTimeZoneInterval TradingTimeLimitsInterval { get; }
   }

   [Export(typeof(ITradingSessionsCalculator))]
   public class TradingSessionsCalculator : ReadyStatusWrapper, ITradingSessionsCalculator
   {
      private readonly IUserTimeService _timeService;
      private readonly ITradingSessionsService _tradingSessionsService;

      /// <summary>
      /// Readiness comes from the time service, which the explicit cast requires to implement
      /// IReadyStatusProviderBase; otherwise construction throws InvalidCastException.
      /// </summary>
      public TradingSessionsCalculator(IUserTimeService timeService, ITradingSessionsService tradingSessionsService) : base((IReadyStatusProviderBase)
         timeService)
      {
         _timeService = timeService;
         _tradingSessionsService = tradingSessionsService;
      }

      public bool IsMarketOpenNow(ISymbol symbol)
      {
         // This guard opens every public method of the class, so callers must check IsReady first,
         // as the value source does.
         if (!IsReady)
            throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not {nameof(Ready)}");

         var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
         return _tradingSessionsService.IsMarketOpen(symbol, serverNow);
      }

      public bool IsCurrentTradingIntervalForNow(ISymbol symbol, ISymbolTradingInterval interval)
      {
         if (!IsReady)
            throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not {nameof(Ready)}");

         var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
         return _tradingSessionsService.IsCurrentTradingInterval(symbol, serverNow, interval);
      }

      public bool IsNextOpenTradingIntervalForNow(ISymbol symbol, ISymbolTradingInterval interval)
      {
         if (!IsReady)
            throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not {nameof(Ready)}");

         var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
         return _tradingSessionsService.IsNextTradingInterval(symbol, interval, serverNow);
      }

      public TimeSpan GetTimeTillNextSession(ISymbol symbol)
      {
         if (!IsReady)
            throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not {nameof(Ready)}");

         var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
         return _tradingSessionsService.GetTimeTillNextOpenSession(symbol, serverNow);
      }

      public TimeSpan GetTimeTillCurrentSessionClosing(ISymbol symbol)
      {
         if (!IsReady)
            throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not {nameof(Ready)}");

         var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
         return _tradingSessionsService.GetTimeTillCurrentSessionClosing(symbol, serverNow);
      }

      public DateTimeWithTimeZone GetStartTimeOfNextSession(ISymbol symbol)
      {
         if (!IsReady)
            throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not {nameof(Ready)}");

         var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
         return _tradingSessionsService.GetStartTimeOfNextSession(symbol, serverNow);
      }

      public IDateTimeWithTimeZoneInterval GetSymbolTradingIntervalDateTimes(ISymbol symbol, ISymbolTradingInterval interval)
      {
         if (!IsReady)
            throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not {nameof(Ready)}");

         var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
         // The weekly offsets are laid on the week that GetStartOfTheWeek finds for Sunday, in the
         // symbol's schedule time zone.
         DateTimeWithTimeZone startOfTheWeek = serverNow.GetStartOfTheWeek(DayOfWeek.Sunday);
         return interval.GetDateTimeInterval(startOfTheWeek);
      }

      public IEnumerable<ISymbolHoliday> GetHolidaysForTheNextDays(ISymbol symbol, int daysCount)
      {
         if (!IsReady)
            throw new InvalidOperationException($"{nameof(TradingSessionsCalculator)} is not {nameof(Ready)}");

         var serverNow = _timeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone).NotNull();
         // For daysCount 7, the window runs from now to the same time seven days later. Holidays
         // come back in the order GetHolidaysOnInterval collects them.
         var interval = new DateTimeWithTimeZoneInterval(serverNow, serverNow.AddDays(daysCount));
         return symbol.Holidays.GetHolidaysOnInterval(interval);
      }
   }

   [Export(typeof(ITradingSessionsService))]
   public class TradingSessionsService : ITradingSessionsService
   {
      private readonly ICurrentTradingSessionService _currentTradingSessionService;
      /// <summary>
      /// Subtracted from closing times so the countdown ends one second before the session end.
      /// </summary>
      private readonly TimeSpan _oneLastSecondLength = 1.Second();
      private readonly INextTradingSessionService _nextTradingSessionService;

      public TradingSessionsService(
         ICurrentTradingSessionService currentTradingSessionService,
         INextTradingSessionService nextTradingSessionService)
      {
         _currentTradingSessionService = currentTradingSessionService;
         _nextTradingSessionService = nextTradingSessionService;
      }

      public bool IsMarketOpen(ISymbol symbol, DateTimeWithTimeZone serverTime)
      {
         // Always-open symbols skip the session lookup; no other method here checks this flag.
         if (symbol.MarketIsAlwaysOpen)
            return true;

         TradingSessionInfo? currentTradingSession = _currentTradingSessionService.TryToGetCurrentTradingSessionInfo(symbol, serverTime);
         return currentTradingSession != null;
      }

      public bool IsCurrentTradingInterval(ISymbol symbol, DateTimeWithTimeZone serverTime, ISymbolTradingInterval interval)
      {
         TradingSessionInfo? currentTradingSession = _currentTradingSessionService.TryToGetCurrentTradingSessionInfo(symbol, serverTime);
         // == on the interface compares references, so only the same interval instance matches; no
         // current session gives false.
         return currentTradingSession?.TradingInterval == interval;
      }

      public TimeSpan GetTimeTillCurrentSessionClosing(ISymbol symbol, DateTimeWithTimeZone serverTime)
      {
         TradingSessionInfo? currentTradingSession = _currentTradingSessionService.TryToGetCurrentTradingSessionInfo(symbol, serverTime);
         // No current session gives zero.
         if (currentTradingSession?.TradingTimeLimitsInterval == null)
            return TimeSpan.Zero;

         // With a session ending at 18:00:00 and a server time of 17:59:00, the result is 60 - 1 =
         // 59 seconds.
         return currentTradingSession.Value.TradingTimeLimitsInterval.EndTime - serverTime - _oneLastSecondLength;
      }

      public bool IsNextTradingInterval(ISymbol symbol, ISymbolTradingInterval interval, DateTimeWithTimeZone serverTime)
      {
         TradingSessionInfo? nextTradingSession = TryToGetNextTradingSessionInfo(symbol, serverTime);
         // Equals is used here, unlike the reference check in IsCurrentTradingInterval, so an
         // interval type that overrides Equals can match another instance.
         if (nextTradingSession != null)
            return interval.Equals(nextTradingSession.Value.TradingInterval);

         return false;
      }

      public TimeSpan GetTimeTillNextOpenSession(ISymbol symbol, DateTimeWithTimeZone serverTime)
      {
         TradingSessionInfo? session = TryToGetNextTradingSessionInfo(symbol, serverTime);
         if (session != null)
            return session.Value.TradingTimeLimitsInterval.StartTime - serverTime;

         // Zero when no next session is found, the same value a session starting right now would
         // give.
         return TimeSpan.Zero;
      }

      public DateTimeWithTimeZone GetStartTimeOfNextSession(ISymbol symbol, DateTimeWithTimeZone serverTime)
      {
         TradingSessionInfo? session = TryToGetNextTradingSessionInfo(symbol, serverTime);
         // With no next session, the current server time is returned, so callers see a start of
         // now.
         if (session == null)
            return serverTime;

         return session.Value.TradingTimeLimitsInterval.StartTime;
      }

      private TradingSessionInfo? TryToGetNextTradingSessionInfo(ISymbol symbol, DateTimeWithTimeZone serverTime)
      {
         TradingSessionInfo? currentTradingSession =
            _currentTradingSessionService.TryToGetCurrentTradingSessionInfo(symbol, serverTime);

         // Searching from the end of the current session, when there is one, makes the next
         // session the one after it rather than the one in progress. Outside a session, the search
         // starts at server time.
         DateTimeWithTimeZone targetDateTime = currentTradingSession?.TradingTimeLimitsInterval.EndTime ?? serverTime;
         TradingSessionInfo? nextTradingSession = _nextTradingSessionService.GetNextTradingSessionInfo(symbol, targetDateTime);
         return nextTradingSession;
      }
   }
}
