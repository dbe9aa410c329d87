/*
 * Compares old and new chart frame periods to tell whether the change is to Heikin-Ashi.
 */
namespace Common.Domain.ChartFrames
{
    public interface IIsChartFramePeriodChangedToHeikinAshiService
    {
        bool IsChartFramePeriodChangedToHeikinAshi(ChartFramePeriod oldChartFramePeriod, ChartFramePeriod newChartFramePeriod);
    }
}
