/*
 * Loads time-weighted ROI entries for a follower over a period up to a given time, and a nullable
 * all-time ROI value. Entries of this type are the input that IRoiCalculator turns into Roi
 * values.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Copy.Roi;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.Roi {
  public interface IFollowerTimeWeightedRoiRequestService : IReadyStatusProvider, IDisposable {
    Task<ITimeWeightedRoi[]> LoadRoiAsync(
      IFollower follower, StrategyRoiPeriod strategyRoiPeriod, DateTime to, IPublicCancellationToken publicCancellationToken);

    Task<decimal?> LoadAllTimeRoiAsync(IFollower follower, IPublicCancellationToken publicCancellationToken);
  }
}
