/*
 * Immutable holder of one statistic's nullable values: overall, for long trades and for short
 * trades.
 */
namespace Common.Domain.Statistic
{
	public class AggregatedStatisticItem : IAggregatedStatisticItem
	{
		public AggregatedStatisticItem(decimal? all, decimal? @long, decimal? @short)
		{
			All = all;
			Long = @long;
			Short = @short;
		}

		public decimal? All { get; }
		public decimal? Long { get; }
		public decimal? Short { get; }
	}
}
