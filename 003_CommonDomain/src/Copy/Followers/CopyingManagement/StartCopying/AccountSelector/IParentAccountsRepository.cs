/*
 * Holds parent trader accounts with readiness and an AccountUpdated event, and looks up the parent
 * account for a given follower.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector {
  public interface IParentAccountsRepository : IReadyStatusProvider {
    IRepositoryItems<ICIdTraderAccount> Accounts { get; }
    ICIdTraderAccount FindParentAccount(IFollower follower);

    event Action AccountUpdated;
  }
}
