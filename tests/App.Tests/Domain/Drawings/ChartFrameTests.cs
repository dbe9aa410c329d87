/*
 * Tests chart frame periods: which ones map to a time frame, how a tick period counts its ticks,
 * how periods compare, and how trend bar keys are ordered.
 */
using System;
using Common.Domain.ChartFrames;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;
using Xunit;

namespace App.Tests.Domain.Drawings
{
    public class ChartFrameTests
    {
        [Fact]
        public void Time_frame_of_a_chart_frame_period_is_known_only_for_time_based_periods()
        {
            Assert.Equal(TimeFrame.Minute5, new StandardTimeFramePeriod(TimeFrame.Minute5).ToTimeFrameOrNull());
            Assert.Equal(TimeFrame.Minute5, new HeikinAshiTimeFramePeriod(TimeFrame.Minute5).ToTimeFrameOrNull());
            // Tick and Renko periods are built from counts or sizes rather than from time, so they
            // have no time frame.
            Assert.Null(new TickFramePeriod(TickBarVolume.T25).ToTimeFrameOrNull());
            Assert.Null(new RenkoFramePeriod(10).ToTimeFrameOrNull());
        }

        [Fact]
        public void Tick_frame_counts_the_ticks_its_volume_names_and_refuses_an_unknown_volume()
        {
            Assert.Equal(25, new TickFramePeriod(TickBarVolume.T25).GetTickCount());
            // A value outside the TickBarVolume enum has no tick count, and the call throws
            // instead of returning zero.
            Assert.Throws<ArgumentOutOfRangeException>(() => new TickFramePeriod((TickBarVolume)(-1)).GetTickCount());
        }

        [Fact]
        public void Chart_frame_periods_are_equal_by_kind_and_value()
        {
            Assert.Equal<ChartFramePeriod>(new RenkoFramePeriod(10), new RenkoFramePeriod(10));
            // Equality needs the same period type as well as the same value. Renko 10 and Range 10
            // differ, and so do standard and Heikin-Ashi periods on the same time frame.
            Assert.NotEqual<ChartFramePeriod>(new RenkoFramePeriod(10), new RangeFramePeriod(10));
            Assert.NotEqual<ChartFramePeriod>(new StandardTimeFramePeriod(TimeFrame.Minute5), new HeikinAshiTimeFramePeriod(TimeFrame.Minute5));
        }

        [Fact]
        public void Trend_bar_made_from_a_time_is_keyed_at_offset_zero_and_keys_order_by_time_then_offset()
        {
            var open = new DateTime(2026, 1, 2, 10, 0, 0, DateTimeKind.Utc);
            var bar = TrendBarFactory.Create(open, 1.5, 7);

            Assert.Equal(new DateTimeKey(open, 0), bar.OpenDateTime);
            // A bar made from one price is flat: open, high, low and close all take 1.5.
            Assert.Equal(new[] { 1.5, 1.5, 1.5, 1.5 }, new[] { bar.Open, bar.High, bar.Low, bar.Close });
            // Keys compare by time first and by offset second. An earlier time with offset 5
            // therefore still sorts before a later time with offset 0.
            Assert.True(new DateTimeKey(open, 1).CompareTo(new DateTimeKey(open, 0)) > 0);
            Assert.True(new DateTimeKey(open.AddMinutes(-1), 5).CompareTo(new DateTimeKey(open, 0)) < 0);
            Assert.NotEqual(new DateTimeKey(open, 1), new DateTimeKey(open, 0));
        }
    }
}
