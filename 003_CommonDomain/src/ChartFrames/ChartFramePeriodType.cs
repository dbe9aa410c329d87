/*
 * Kinds of chart frame period: time, tick, renko, range and Heikin-Ashi.
 */
namespace Common.Domain.ChartFrames
{
    public enum ChartFramePeriodType
    {
        TimeFrame,
        TickFrame,
        RenkoFrame,
        RangeFrame,
        HeikinAshiFrame
    }
}
