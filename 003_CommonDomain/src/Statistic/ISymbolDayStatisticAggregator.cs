/*
 * Asynchronously builds aggregated day statistics for one symbol over an IPeriod, and the build
 * can be cancelled through an IPublicCancellationToken. It also exposes a StatisticChanged event.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Time;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Statistic
{
    public interface ISymbolDayStatisticAggregator
    {
        Task<IAggregatedSymbolDayStatistic> GetAggregatedStatisticAsync(
            IPeriod period,
            long symbolId,
            IPublicCancellationToken cancellationToken);

        event Action StatisticChanged;
    }
}
