/*
 * Turns a trading interval given in seconds into a pair of TimeSpans, e.g. StartSecond 3600 and
 * EndSecond 7200 become 01:00 and 02:00.
 */
using System;
using Common.Domain.Symbols.TradingSessions;

namespace Common.Domain.Extensions
{
    public static class SymbolTradingIntervalExtensions
    {
        public static TimeSpanInterval ToTimeSpanInterval(this ISymbolTradingInterval tradingInterval)
        {
            return new TimeSpanInterval(
                TimeSpan.FromSeconds(tradingInterval.StartSecond),
                TimeSpan.FromSeconds(tradingInterval.EndSecond));
        }
    }

    /// <summary>
    /// Copied by value, so setting Start or End changes only that copy.
    /// </summary>
    [Serializable]
    public struct TimeSpanInterval
    {
        public TimeSpanInterval(TimeSpan start, TimeSpan end)
        {
            Start = start;
            End = end;
        }

        public TimeSpan Start { get; set; }

        public TimeSpan End { get; set; }
    }
}
