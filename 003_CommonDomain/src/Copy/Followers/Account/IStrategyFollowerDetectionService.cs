/*
 * Checks whether an account follows a strategy provider, and finds the follower that links the
 * provider and the account.
 */
using Common.Domain.CId.Account;
using Common.Domain.Copy.StrategyProviders;

namespace Common.Domain.Copy.Followers.Account {
  public interface IStrategyFollowerDetectionService {
    bool IsStrategyIsFollowedFromAccount(IStrategyProvider strategyProvider, ICIdTraderAccount account);
    IFollower FindFollowerForStrategyProvider(IStrategyProvider provider, ICIdTraderAccount account);
  }
}
