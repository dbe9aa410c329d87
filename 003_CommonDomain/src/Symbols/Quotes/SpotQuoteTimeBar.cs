/*
 * Immutable bar of quote data for one period: start timestamp, time of last update, volume, open,
 * high and low, all set once in the constructor and exposed read-only.
 */
using System;
using Common.Domain.TrendBars;

namespace Common.Domain.Symbols.Quotes
{
    public class SpotQuoteTimeBar : ISpotQuoteTimeBar
    {
        /// <summary>
        /// Values are stored as given, with no conversion or checks.
        /// </summary>
        public SpotQuoteTimeBar(DateTime utcTimestamp,
            DateTime utcLastUpdate,
            long volume,
            double open,
            double high,
            double low,
            TimeFrame period)
        {
            UtcTimestamp = utcTimestamp;
            Volume = volume;
            Open = open;
            High = high;
            Low = low;
            Period = period;
            UtcLastUpdate = utcLastUpdate;
        }

        public DateTime UtcTimestamp { get; }

        public DateTime UtcLastUpdate { get; }

        public long Volume { get; }

        public double Low { get; }

        public double Open { get; }

        public double High { get; }

        public TimeFrame Period { get; }
    }
}
