/*
 * Lists display formats for trade statistic values, from money variants to integer, percent and
 * total time.
 */
namespace Common.Domain.TradeStatistics
{
	public enum TradeStatisticItemType
	{
		Money,
		Integer,
		Percent,
		TotalTime,
		MoneyWithUsdSignAsPrefix,
		MoneyWithPrecisionOfDepositAsset,
		MoneyWithPrecision8
	}
}
