/*
 * Sends start, stop and restart copying requests and returns their outcomes; it also exposes
 * readiness. Start needs a strategy provider, account, deposit and equity stop loss value. Restart
 * takes an existing follower with an account and an equity stop loss. Stop needs only the follower
 * and returns a plain success flag.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.CopyingManagement {
  public interface ICopyingManagementRequestService : IReadyStatusProvider {
    /// <summary>
    /// The account comes before deposit and equity stop loss here, unlike in
    /// ICopyingManagementService.StartCopyingAsync.
    /// </summary>
    Task<StartCopyingResult> SendStartCopyingAsync(IStrategyProvider strategyProvider, ICIdTraderAccount cIdTraderAccount, decimal deposit,
      decimal equityStopLossValue, IPublicCancellationToken cancellationToken);

    Task<bool> SendStopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken);

    Task<RestartCopyingResult> SendRestartCopyingAsync(IFollower follower, ICIdTraderAccount cIdTraderAccount, decimal equityStopLossValue,
      IPublicCancellationToken cancellationToken);
  }
}
