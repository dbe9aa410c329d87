/*
 * Computes history date ranges for a filter period in two forms.
 * CalculateRangeForRequestIncludingCache turns each symbol's settings into a UTC range that ends
 * at a future moment the caller supplies. It then merges all of them into one span from the
 * earliest bound to the latest, so a single load covers every filter. CalculateRangeInUserTime
 * instead returns one range in user time that ends at now. Period starts are worked out in user
 * time and converted to UTC through the injected user time service, which must be ready before the
 * request method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Time;
using Common.Domain.Trade.History;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;

namespace Common.Domain.Trade.History
{
    [Export(typeof(IClosingLightDealRangeCalculator))]
    public sealed class ClosingLightDealRangeCalculator : IClosingLightDealRangeCalculator
    {
        private readonly IUserTimeService _userTimeService;

        public ClosingLightDealRangeCalculator(IUserTimeService userTimeService)
        {
            _userTimeService = userTimeService;
        }

        public (DateTime From, DateTime To) CalculateRangeForRequestIncludingCache(
            DateTime nowInUserTime, DateTime futureUtc, DateTime registrationDateUtc,
            IEnumerable<IHistoryFilterSymbolSettings> allSettings)
        {
            // Now is expected in user-local kind and the other instants in UTC, and these checks
            // run before any conversion.
            nowInUserTime.AssertLocal(nameof(CalculateRangeForRequestIncludingCache));
            futureUtc.AssertUtc(nameof(CalculateRangeForRequestIncludingCache));
            registrationDateUtc.AssertUtc(nameof(CalculateRangeForRequestIncludingCache));

            // The conversions below depend on the time service, so the request fails early with
            // InvalidOperationException if the service is not ready.
            _userTimeService.ThrowInvalidOperationExceptionIfNotReady("time service");

            // Both bounds of every range go into one flat array so that Min and Max see them all;
            // a Today range ending at futureUtc and a CustomRange ending earlier still give
            // futureUtc as the end. An empty settings sequence leaves the array empty, and Min
            // then throws InvalidOperationException.
            var input = allSettings
                .Select(settings => GetRangeForSingleSettings(
                    settings, nowInUserTime, futureUtc, registrationDateUtc))
                .SelectMany(s => new[] { s.From, s.To })
                .ToArray();

            return (input.Min(), input.Max());
        }

        public (DateTime From, DateTime To) CalculateRangeInUserTime(
            DateTime settingsFromInUserTime, DateTime settingsToInUserTime,
            HistoryFilterPeriod historyFilterPeriod,
            DateTime nowInUserTime, DateTime accountRegistrationDateTimeInUserTime)
        {
            nowInUserTime.AssertLocal(nameof(CalculateRangeInUserTime));
            settingsFromInUserTime.AssertLocal(nameof(CalculateRangeInUserTime));
            settingsToInUserTime.AssertLocal(nameof(CalculateRangeInUserTime));
            accountRegistrationDateTimeInUserTime.AssertLocal(nameof(CalculateRangeInUserTime));

            switch (historyFilterPeriod)
            {
                case HistoryFilterPeriod.Today:
                    // Today runs from midnight in user time up to now, and Yesterday ends at that
                    // same midnight.
                    return (nowInUserTime.Date, nowInUserTime);
                case HistoryFilterPeriod.Yesterday:
                    return (nowInUserTime.Date.AddDays(-1), nowInUserTime.Date);
                //Week are starting from Monday
                case HistoryFilterPeriod.CurrentWeek:
                    return (nowInUserTime.ThisWeekMonday(), nowInUserTime);
                case HistoryFilterPeriod.CurrentMonth:
                    return (nowInUserTime.TruncateToMonth(), nowInUserTime);
                case HistoryFilterPeriod.PreviousMonth:
                    var monthBeginInUserTime = nowInUserTime.TruncateToMonth();
                    // PreviousMonth covers the whole prior month and ends where the current month
                    // starts.
                    return (monthBeginInUserTime.AddMonths(-1), monthBeginInUserTime);
                case HistoryFilterPeriod.Last3Months:
                    // The current month counts as one, so in May Last3Months begins on the first
                    // of March and Last6Months in December.
                    return (nowInUserTime.TruncateToMonth().AddMonths(-2), nowInUserTime);
                case HistoryFilterPeriod.Last6Months:
                    return (nowInUserTime.TruncateToMonth().AddMonths(-5), nowInUserTime);
                case HistoryFilterPeriod.LastYear:
                    // LastYear begins where the current year is truncated to, not twelve months
                    // back.
                    return (nowInUserTime.TruncateToYear(), nowInUserTime); 
                case HistoryFilterPeriod.AllHistory:
                    return (accountRegistrationDateTimeInUserTime, nowInUserTime);
                case HistoryFilterPeriod.CustomRange:
                    return (settingsFromInUserTime, settingsToInUserTime);
                default:
                    throw new InvalidOperationException("Invalid history filter period");
            }
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger($"{nameof(ClosingLightDealRangeCalculator)}");

        // Now is supposed to be different to default and Now should be before accountDatetime
        private (DateTime From, DateTime To) GetRangeForSingleSettings(
            IHistoryFilterSymbolSettings settings, DateTime nowInUserTime, DateTime futureUtc, DateTime accountCreatedUtc)
        {
            nowInUserTime.AssertLocal(nameof(GetRangeForSingleSettings));
            futureUtc.AssertUtc(nameof(GetRangeForSingleSettings));
            accountCreatedUtc.AssertUtc(nameof(GetRangeForSingleSettings));

            // Bad inputs are only logged, and the calculation still goes on with them.
            if (accountCreatedUtc == default
                || nowInUserTime == default
                || accountCreatedUtc > Utc(in nowInUserTime))
            {
                _logger.Info($"now: {nowInUserTime}, account created: {accountCreatedUtc}");
                _logger.Error("Wrong input parameters");
            }

            var nowInUserDate = nowInUserTime.Date;
            switch (settings.Period)
            {
                case HistoryFilterPeriod.Today:
                    // Every period except CustomRange ends at futureUtc rather than at now.
                    return (Utc(in nowInUserDate), futureUtc);
                case HistoryFilterPeriod.Yesterday:
                    var yesterday = nowInUserDate.Yesterday();
                    return (Utc(in yesterday), futureUtc);
                case HistoryFilterPeriod.CurrentWeek:
                    //Week are starting from Monday
                    var thisMonday = nowInUserDate.ThisWeekMonday();
                    return (Utc(in thisMonday), futureUtc);
                case HistoryFilterPeriod.CurrentMonth:
                    var thisMonth = CutToMonth(in nowInUserTime);
                    return (Utc(in thisMonth), futureUtc);
                case HistoryFilterPeriod.PreviousMonth:
                    var lastMonth = LastMonth(in nowInUserTime);
                    return (Utc(in lastMonth), futureUtc);
                case HistoryFilterPeriod.Last3Months:
                    lastMonth = LastMonth(in nowInUserTime);
                    // Applying LastMonth twice from now gives the start of the month two back,
                    // which matches AddMonths(-2) in the user-time method.
                    var twoMonthsBefore = LastMonth(in lastMonth);
                    return (Utc(in twoMonthsBefore), futureUtc);
                case HistoryFilterPeriod.Last6Months:
                    lastMonth = LastMonth(in nowInUserTime);
                    var second = LastMonth(in lastMonth);
                    var third = LastMonth(in second);
                    var fourth = LastMonth(in third);
                    var fifth = LastMonth(in fourth);
                    // Five LastMonth steps give the start of the month five back, the same start
                    // that Last6Months gets in user time.
                    return (Utc(in fifth), futureUtc);
                case HistoryFilterPeriod.LastYear:
                    var prevYear = CutToYear(in nowInUserTime);
                    return (Utc(in prevYear), futureUtc);
                case HistoryFilterPeriod.CustomRange:
                    // CustomRange ignores futureUtc and uses the stored UTC dates cut to midnight,
                    // so the end is the start of the To day.
                    return (settings.FromDateUtc.Date, settings.ToDateUtc.Date);
                case HistoryFilterPeriod.AllHistory:
                    // AllHistory starts at the account registration instant.
                    return (accountCreatedUtc, futureUtc);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private DateTime Utc(in DateTime dateTimeInUserTimeZone)
        {
            dateTimeInUserTimeZone.AssertLocal(nameof(Utc));
            return _userTimeService.UserTimeToUtc(dateTimeInUserTimeZone);
        }

        private static DateTime CutToYear(in DateTime dateTime)
        {
            return dateTime.TruncateToYear();
        }

        private static DateTime LastMonth(in DateTime date)
        {
            // Stepping one day back from the month start lands in the previous month, and
            // truncating that gives its first day; 15 March 10:00 gives 1 March, then the last day
            // of February, then 1 February.
            DateTime lastMonth = CutToMonth(in date) - TimeSpanBuilder.Days(1);
            return CutToMonth(in lastMonth);
        }

        private static DateTime CutToMonth(in DateTime dateTime)
        {
            return dateTime.TruncateToMonth();
        }
    }
}
