/*
 * Starts, stops and restarts copying with the same outcome types as the request service, but it
 * declares no readiness.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.CopyingManagement {
  public interface ICopyingManagementService {
    /// <summary>
    /// Deposit and equity stop loss come before the account here, while the request service puts
    /// the account first, so calls with positional arguments cannot be moved between the two
    /// unchanged.
    /// </summary>
    Task<StartCopyingResult> StartCopyingAsync(IStrategyProvider strategyProvider, decimal deposit, decimal equityStopLossValue,
      ICIdTraderAccount cIdTraderAccount, IPublicCancellationToken cancellationToken);

    Task<bool> StopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken);

    Task<RestartCopyingResult> RestartCopyingAsync(IFollower follower, ICIdTraderAccount cIdTraderAccount,
      decimal equityStopLoss, IPublicCancellationToken cancellationToken);
  }
}
