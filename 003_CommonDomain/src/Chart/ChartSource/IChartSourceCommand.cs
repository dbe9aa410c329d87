/*
 * Visitor-style command with one Handle overload per data kind, trend bars or ticks, applied
 * through IChartSourceToken.InvokeCommand.
 */
using Common.Domain.ChartSource;

namespace Common.Domain.Chart.ChartSource
{
    public interface IChartSourceCommand
    {
        void Handle(TrendBarsSourceData trendBarsSourceData);
        void Handle(TicksSourceData ticksSourceData);
    }
}
