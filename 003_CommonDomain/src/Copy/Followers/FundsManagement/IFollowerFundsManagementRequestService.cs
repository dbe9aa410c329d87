/*
 * Sends add-funds and remove-funds requests for a follower and an amount, and returns deposit or
 * withdraw result codes asynchronously with cancellation; it also exposes readiness.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.FundsManagement {
  public interface IFollowerFundsManagementRequestService : IReadyStatusProvider {
    Task<DepositInvestmentResult> SendAddFundsRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);
    Task<WithdrawInvestmentResult> SendRemoveFundsRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);
  }
}
