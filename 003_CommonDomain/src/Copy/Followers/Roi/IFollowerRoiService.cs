/*
 * Gives a follower's ROI series for a period ending at a given time, and an all-time ROI that may
 * be null. Both calls are asynchronous and cancellable, and the service reports readiness and is
 * disposable.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Copy.Roi;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.Roi {
  public interface IFollowerRoiService : IReadyStatusProvider, IDisposable {
    Task<Copy.Roi.Roi[]> GetRoiAsync(IFollower follower, StrategyRoiPeriod strategyRoiPeriod,
      System.DateTime to, IPublicCancellationToken publicCancellationToken);

    Task<decimal?> GetAllTimeRoiAsync(IFollower follower, IPublicCancellationToken publicCancellationToken);
  }
}
