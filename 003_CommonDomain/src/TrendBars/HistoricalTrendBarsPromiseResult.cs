/*
 * Result of a historical bar request: the closed bars plus an optional live bar, with success
 * passed through to PromiseResult.
 */
using System;
using Common.Domain.Promises;

namespace Common.Domain.TrendBars
{
    public sealed class HistoricalTrendBarsPromiseResult : PromiseResult
    {
        /// <summary>
        /// One shared failure instance, with an empty bar array and a null live bar.
        /// </summary>
        public static readonly HistoricalTrendBarsPromiseResult Failure = new(false, Array.Empty<TrendBar>(), null);

        public HistoricalTrendBarsPromiseResult(bool succeed, TrendBar[] trendBars, TrendBar liveTrendBar) : base(
            succeed)
        {
            TrendBars = trendBars;
            LiveTrendBar = liveTrendBar;
        }

        public TrendBar[] TrendBars { get; }
        public TrendBar LiveTrendBar { get; }
    }
}
