/*
 * Loads a follower's aggregated symbol day statistics starting from a date, and subscribes a
 * callback to statistic updates. The contract has no other unsubscribe call, so keep the returned
 * handle and dispose it.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Statistic;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers {
  public interface IFollowerStatisticRepository {
    Task<IAggregatedSymbolDayStatistic> GetStatisticAsync(IFollower follower, DateTime fromDate, IPublicCancellationToken cancellationToken);
    IDisposable SubscribeToStatisticsUpdates(IFollower follower, Action callback);
  }
}
