using System.Collections.Generic;
using Common.Domain.TrendBars;

namespace Common.Domain.ChartSource
{
    /// <summary>
    /// Chart data made of trend bars, ordered by open time.
    /// </summary>
    public sealed class TrendBarsSourceData
    {
        public TrendBarsSourceData(IReadOnlyList<TrendBar> trendBars)
        {
            TrendBars = trendBars;
        }

        public IReadOnlyList<TrendBar> TrendBars { get; }
    }

    /// <summary>
    /// Chart data made of ticks, in arrival order.
    /// </summary>
    public sealed class TicksSourceData
    {
        public TicksSourceData(IReadOnlyList<ChartQuote> ticks)
        {
            Ticks = ticks;
        }

        public IReadOnlyList<ChartQuote> Ticks { get; }
    }
}
