/*
 * Checks how TimeFramePeriodsService picks the initial range of a chart and how a chart quote
 * counts its tick volume. Each service sits on a time service whose readiness, server time and
 * future time are fixed, so every expected start follows from Now.
 */
using System;
using System.Collections.Generic;
using App.Tests.Domain.Sessions;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Time;
using Common.Domain.TrendBars;
using Xunit;

namespace App.Tests.Domain.Chart
{
    public class ChartPeriodsTests
    {
        private static readonly DateTime Now = new DateTime(2026, 12, 14, 10, 37, 12);

        /// <summary>
        /// The service reads only these three members here. ServerUtcNow anchors the start dates
        /// and Future is what the initial end date returns.
        /// </summary>
        private static TimeFramePeriodsService Service(bool isReady) => new TimeFramePeriodsService(Fake.Of<ITimeService>(new Dictionary<string, object>
        {
            ["IsReady"] = isReady,
            ["ServerUtcNow"] = (DateTime?)Now,
            ["Future"] = (DateTime?)Now.AddDays(1),
        }));

        [Fact]
        public void Initial_chart_range_goes_back_the_period_loading_span_to_a_bar_open()
        {
            var service = Service(true);

            // An hour chart loads 68 days and starts on a whole hour.
            Assert.Equal(new DateTime(2026, 10, 7, 10, 0, 0), service.GetInitialStartDateFor(new StandardTimeFramePeriod(TimeFrame.Hour)));
            // Renko bars have no time boundary: a minute chart's span, not aligned.
            Assert.Equal(Now.AddDays(-7), service.GetInitialStartDateFor(new RenkoFramePeriod(10)));
            // When the time service is ready, the end date is its Future value, one day past Now.
            // When it is not ready, the call throws instead of returning a date.
            Assert.Equal(Now.AddDays(1), service.GetInitialEndDate());
            Assert.Throws<InvalidOperationException>(() => Service(false).GetInitialEndDate());
        }

        [Fact]
        public void Tick_volume_counts_the_sides_a_quote_has()
        {
            Assert.Equal(2, new ChartQuote(1.1, 1.2).GetTickVolume());
            Assert.Equal(1, new ChartQuote(null, 1.2).GetTickVolume());
            Assert.Equal(0, new ChartQuote(null, null).GetTickVolume());
        }
    }
}
