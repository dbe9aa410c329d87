/*
 * Returns the time frame carried by a chart frame period. Standard and Heikin-Ashi periods both
 * give their Value, and any other period kind gives null.
 */
using Common.Domain.TrendBars;

namespace Common.Domain.ChartFrames
{
    public static class ChartFramePeriodTransformationExtensions
    {
        public static TimeFrame? ToTimeFrameOrNull(this ChartFramePeriod chartFramePeriod)
        {
            if (chartFramePeriod is StandardTimeFramePeriod standardTimeFramePeriod)
            {
                return standardTimeFramePeriod.Value;
            }

            if (chartFramePeriod is HeikinAshiTimeFramePeriod heikinAshiTimeFramePeriod)
            {
                return heikinAshiTimeFramePeriod.Value;
            }

            // Any other period type ends here, and so does a null argument, because the type
            // patterns above do not match null.
            return null;
        }
    }
}
