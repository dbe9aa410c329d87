/*
 * Immutable snapshot of a symbol's aggregated day statistics, exposed through
 * IAggregatedSymbolDayStatistic. Fourteen metrics each carry separate all, long and short values,
 * while the Sharpe and Sortino ratios carry only an overall value. The constructor stores the
 * references as given, without null checks.
 */
namespace Common.Domain.Statistic
{
	public class AggregatedSymbolDayStatistic : IAggregatedSymbolDayStatistic
	{
		/// <summary>
		/// All fourteen item parameters share one type, so swapping two arguments at a call site
		/// still compiles; callers must follow this positional order exactly.
		/// </summary>
		public AggregatedSymbolDayStatistic(IAggregatedStatisticItem netProfit,
			IAggregatedStatisticItem profitFactor,
			IAggregatedStatisticItem commission,
			IAggregatedStatisticItem maxBalanceDrawdown,
			IAggregatedStatisticItem totalTrades,
			IAggregatedStatisticItem winningTrades,
			IAggregatedStatisticItem largestWinningTrade,
			IAggregatedStatisticItem losingTrades,
			IAggregatedStatisticItem largestLosingTrade,
			IAggregatedStatisticItem averageTrade,
			IAggregatedStatisticItem totalPipsWon,
			IAggregatedStatisticItem averagePipsWonPerTrade,
			IAggregatedStatisticItem averageTradeDurationInSeconds,
			IAggregatedStatisticItem usdVolumeTraded,
			decimal? sharpeRatioAll,
			decimal? sortinoRatioAll
			)
		{
			// The assignments run in a different order from the parameters, which has no effect
			// because each one is independent.
			SharpeRatioAll = sharpeRatioAll;
			SortinoRatioAll = sortinoRatioAll;
			AverageTradeDurationInSeconds = averageTradeDurationInSeconds;
			AverageTrade = averageTrade;
			NetProfit = netProfit;
			ProfitFactor = profitFactor;
			Commission = commission;
			MaxBalanceDrawdown = maxBalanceDrawdown;
			TotalTrades = totalTrades;
			WinningTrades = winningTrades;
			LargestWinningTrade = largestWinningTrade;
			LosingTrades = losingTrades;
			LargestLosingTrade = largestLosingTrade;
			TotalPipsWon = totalPipsWon;
			AveragePipsWonPerTrade = averagePipsWonPerTrade;
			UsdVolumeTraded = usdVolumeTraded;
		}

		public IAggregatedStatisticItem NetProfit { get; }
		public IAggregatedStatisticItem ProfitFactor { get; }
		public IAggregatedStatisticItem Commission { get; }
		public IAggregatedStatisticItem MaxBalanceDrawdown { get; }
		public IAggregatedStatisticItem TotalTrades { get; }
		public IAggregatedStatisticItem WinningTrades { get; }
		public IAggregatedStatisticItem LargestWinningTrade { get; }
		public IAggregatedStatisticItem LosingTrades { get; }
		public IAggregatedStatisticItem LargestLosingTrade { get; }
		public IAggregatedStatisticItem AverageTrade { get; }
		public IAggregatedStatisticItem TotalPipsWon { get; }
		public IAggregatedStatisticItem AveragePipsWonPerTrade { get; }
		public IAggregatedStatisticItem AverageTradeDurationInSeconds { get; }
		public IAggregatedStatisticItem UsdVolumeTraded { get; }
		/// <summary>
		/// Unlike the other metrics, these two are plain nullable decimals with no long or short
		/// split.
		/// </summary>
		public decimal? SharpeRatioAll { get; }
		public decimal? SortinoRatioAll { get; }
	}
}
