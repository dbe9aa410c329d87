/*
 * Adds and removes a follower's funds, and separately calculates, for a follower and an amount,
 * whether the equity stop loss must be deactivated. All calls are asynchronous and cancellable,
 * and the service exposes readiness.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.FundsManagement {
  public interface IFollowerFundsManagementService : IReadyStatusProvider {
    Task<bool> CalculateEquityStopLossDeactivationRequiredAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);
    Task<DepositInvestmentResult> AddFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);
    Task<WithdrawInvestmentResult> RemoveFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);
  }
}
