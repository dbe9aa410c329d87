/*
 * Aggregated day statistics for one symbol. Fourteen metrics are each given as an
 * IAggregatedStatisticItem, so each carries separate All, Long and Short values, and any of them
 * may be null.
 */
namespace Common.Domain.Statistic
{
    public interface IAggregatedSymbolDayStatistic
    {
        IAggregatedStatisticItem NetProfit { get; }
        IAggregatedStatisticItem ProfitFactor { get; }
        IAggregatedStatisticItem Commission { get; }
        IAggregatedStatisticItem MaxBalanceDrawdown { get; }
        IAggregatedStatisticItem TotalTrades { get; }
        IAggregatedStatisticItem WinningTrades { get; }
        IAggregatedStatisticItem LargestWinningTrade { get; }
        IAggregatedStatisticItem LosingTrades { get; }
        IAggregatedStatisticItem LargestLosingTrade { get; }
        IAggregatedStatisticItem AverageTrade { get; }
        IAggregatedStatisticItem TotalPipsWon { get; }
        IAggregatedStatisticItem AveragePipsWonPerTrade { get; }
        IAggregatedStatisticItem AverageTradeDurationInSeconds { get; }
        IAggregatedStatisticItem UsdVolumeTraded { get; }
        /// <summary>
        /// These two ratios have no Long or Short split, only a nullable overall value.
        /// </summary>
        decimal? SharpeRatioAll { get; }
        decimal? SortinoRatioAll { get; }
    }
}
