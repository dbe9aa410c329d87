using System;

namespace Common.Domain.Copy.Roi
{
    /// <summary>Where an ROI period starts: its length back from now, or the start (creation, first copy) for All.</summary>
    public static class RoiPeriods
    {
        public static DateTime From(StrategyRoiPeriod period, DateTime start, DateTime now) => period switch
        {
            StrategyRoiPeriod.OneDay => now.AddDays(-1),
            StrategyRoiPeriod.OneWeek => now.AddDays(-7),
            StrategyRoiPeriod.OneMonth => now.AddMonths(-1),
            StrategyRoiPeriod.ThreeMonths => now.AddMonths(-3),
            StrategyRoiPeriod.SixMonths => now.AddMonths(-6),
            StrategyRoiPeriod.OneYear => now.AddYears(-1),
            _ => start
        };
    }
}
