/*
 * Loads a follower's equity history for a ROI period as an array, asynchronously and with
 * cancellation; it reports readiness and is disposable. The first parameter is named
 * strategyProvider but takes an IFollower.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Copy.Roi;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.Equity {
  public interface IFollowerFinancialHistoryRequestService : IReadyStatusProvider, IDisposable {
    Task<Copy.Equity.Equity[]> LoadFinancialHistoryAsync(IFollower strategyProvider, StrategyRoiPeriod strategyRoiPeriod, IPublicCancellationToken cancellationToken);
  }
}
