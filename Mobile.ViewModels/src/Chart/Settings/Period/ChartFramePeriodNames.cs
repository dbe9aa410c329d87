using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    /// <summary>
    /// Short names of chart periods as the period lists show them: "m5", "HA h1", "t100", "Re10", "Ra10".
    /// </summary>
    public static class ChartFramePeriodNames
    {
        public static string ToShortName(this ChartFramePeriod period) => period switch
        {
            StandardTimeFramePeriod standard => standard.Value.ToShortName(),
            HeikinAshiTimeFramePeriod heikinAshi => "HA " + heikinAshi.Value.ToShortName(),
            TickFramePeriod tick => "t" + tick.GetTickCount(),
            RenkoFramePeriod renko => "Re" + renko.Value,
            RangeFramePeriod range => "Ra" + range.Value,
            _ => period?.ToString() ?? string.Empty
        };
    }
}
