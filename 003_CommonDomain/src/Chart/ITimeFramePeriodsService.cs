/*
 * Computes chart date ranges: a period-specific initial start, a shared initial end, and a start
 * derived from a given end date.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.ChartFrames;

namespace Common.Domain.Chart
{
    public interface ITimeFramePeriodsService : IReadyStatusProvider
    {
        DateTime GetInitialStartDateFor(ChartFramePeriod chartFramePeriod);
        DateTime GetInitialEndDate();
        DateTime GetStartDateByEndDate(ChartFramePeriod chartFramePeriod, DateTime endDate);
    }
}
