/*
 * Immutable snapshot of one chart bar that holds two price sets side by side: the Heikin-Ashi
 * open, high, low and close, and the real market open, high, low and close, plus the tick volume.
 * The constructor stores every argument as given and does not check that high is above low.
 * UtcLastUpdate is the only property that can change after construction.
 */
using System;

namespace Common.Domain.TrendBars
{
    public sealed class HeikinAshiBar
    {
        public HeikinAshiBar(in DateTimeKey openDateTime,
                             DateTime? utcLastUpdate,
                             double haOpen,
                             double haHigh,
                             double haLow,
                             double haClose,
                             double realOpen,
                             double realHigh,
                             double realLow,
                             double realClose,
                             long tickVolume)
        {
            OpenDateTime = openDateTime;
            UtcLastUpdate = utcLastUpdate;
            HaOpen = haOpen;
            HaHigh = haHigh;
            HaLow = haLow;
            HaClose = haClose;
            RealOpen = realOpen;
            RealHigh = realHigh;
            RealLow = realLow;
            RealClose = realClose;
            TickVolume = tickVolume;
        }

        public double HaOpen { get; }
        public double HaHigh { get; }
        public double HaLow { get; }
        public double HaClose { get; }
        public double RealOpen { get; }
        public double RealHigh { get; }
        public double RealLow { get; }
        public double RealClose { get; }
        public long TickVolume { get; }

        public DateTimeKey OpenDateTime { get; }
        /// <summary>
        /// Nullable, with a public setter, so it can be stamped after the bar is built; every other
        /// property is fixed at construction.
        /// </summary>
        public DateTime? UtcLastUpdate { get; set; }
    }
}
