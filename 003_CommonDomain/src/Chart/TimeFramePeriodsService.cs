/*
 * Computes the default date range a chart loads for a time frame. A start date is the end date
 * minus the period's loading span, raised to UnixTimeFormatHelper.Min if earlier, then aligned to
 * the start of its period in UTC. The initial variants read server time or the Future value from
 * the time service. They throw InvalidOperationException until the ready state, built on that same
 * time service, is set and the needed value is present.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.ChartFrames;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Domain.Chart
{
    [Export(typeof(ITimeFramePeriodsService))]
    public class TimeFramePeriodsService : ReadyStatusWrapper, ITimeFramePeriodsService
    {
        private readonly ITimeService _timeService;

        public TimeFramePeriodsService(ITimeService timeService) : base(timeService)
        {
            _timeService = timeService;
        }

        public DateTime GetStartDateByEndDate(ChartFramePeriod chartFramePeriod, DateTime endDate)
        {
            var startDate = endDate.Add(-GetLoadingTimeSpan(chartFramePeriod));
            // The clamp is applied before alignment, so GetStartOfPeriodInUtc never receives a
            // date below UnixTimeFormatHelper.Min.
            startDate = startDate < UnixTimeFormatHelper.Min ? UnixTimeFormatHelper.Min : startDate;

            return startDate.GetStartOfPeriodInUtc(chartFramePeriod);
        }

        public DateTime GetInitialStartDateFor(ChartFramePeriod chartFramePeriod)
        {
            // Both readiness and a known server time are required. Either one missing throws
            // rather than returning a guessed date.
            if (!IsReady || !_timeService.ServerUtcNow.HasValue)
                throw new InvalidOperationException();

            return GetStartDateByEndDate(chartFramePeriod, _timeService.ServerUtcNow.Value);
        }

        public DateTime GetInitialEndDate()
        {
            if (!IsReady || !_timeService.Future.HasValue)
                throw new InvalidOperationException();

            return _timeService.Future.Value;
        }

        private static TimeSpan GetLoadingTimeSpan(ChartFramePeriod chartFramePeriod)
        {
            return chartFramePeriod.ToLoadingTimeSpan();
        }
    }
}
