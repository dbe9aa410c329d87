/*
 * Creates a chart source token for a symbol name and frame period.
 */
using Common.Domain.ChartFrames;

namespace Common.Domain.Chart.ChartSource
{
    public interface IChartSourceRepository
    {
        IChartSourceToken CreateToken(string symbolName, ChartFramePeriod framePeriod);
    }
}
