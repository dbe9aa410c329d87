/*
 * Sets a follower's equity stop loss asynchronously and reports extended readiness. The value is
 * nullable, and the result codes tell setting apart from removing.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss {
  public interface ISetEquityStopLossService : IReadyStatusProviderExtended {
    Task<SetEquityThresholdResult> SetAsync(decimal? equityValue, IFollower follower, IPublicCancellationToken cancellationToken);
  }
}
