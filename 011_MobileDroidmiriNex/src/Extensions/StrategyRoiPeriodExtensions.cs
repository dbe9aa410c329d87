using Common.Domain.Copy.Roi;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>The short period label of a strategy card's ROI (1D, 1W ... All).</summary>
    public static class StrategyRoiPeriodExtensions
    {
        public static string ToShortDisplayName(this StrategyRoiPeriod period) => period switch
        {
            StrategyRoiPeriod.OneDay => "1D",
            StrategyRoiPeriod.OneWeek => "1W",
            StrategyRoiPeriod.OneMonth => "1M",
            StrategyRoiPeriod.ThreeMonths => "3M",
            StrategyRoiPeriod.SixMonths => "6M",
            StrategyRoiPeriod.OneYear => "1Y",
            _ => "All"
        };
    }
}
