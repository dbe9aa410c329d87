/*
 * Promise result carrying aggregated day statistics alongside the success flag kept by the
 * PromiseResult base.
 */
using Common.Domain.Promises;

namespace Common.Domain.Statistic
{
	public class GetAggregatedStatisticPromiseResult : PromiseResult
	{
		public GetAggregatedStatisticPromiseResult(bool succeed, IAggregatedSymbolDayStatistic statistics)
			: base(succeed)
		{
			Statistics = statistics;
		}

		public IAggregatedSymbolDayStatistic Statistics { get; }
	}
}
