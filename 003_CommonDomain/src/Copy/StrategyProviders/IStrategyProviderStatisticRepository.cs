/*
 * Fetches aggregated per-symbol daily statistics for a provider from a start date. It also
 * subscribes a callback to updates, returning the subscription as an IDisposable handle that the
 * caller owns.
 */
using Common.Domain.Statistic;
using Core.Framework.Extension.Cancellation;
using System;
using System.Threading.Tasks;

namespace Common.Domain.Copy.StrategyProviders
{
	public interface IStrategyProviderStatisticRepository
	{
		Task<IAggregatedSymbolDayStatistic> GetStatisticAsync(IStrategyProvider provider, DateTime fromDate, IPublicCancellationToken cancellationToken);

		IDisposable SubscribeToStatisticsUpdates(IStrategyProvider provider, Action callback);
	}
}
