/*
 * Creates bounds for the equity stop loss. For a follower reached through an item provider it can
 * create a maximum or a minimum; a second minimum works from the selected account instead of a
 * follower.
 */
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Repositories;

namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss {
  public interface IEquityStopLossValueSourceFactory {
    IMaxEquityStopLossValueSource CreateMaxEquityStopLossValueSource(IRepositoryItemProvider<IFollower> followerProvider);
    IMinEquityStopLossValueSource CreateMinEquityStopLossValueSourceForFollower(IRepositoryItemProvider<IFollower> followerProvider);
    IMinEquityStopLossValueSource CreateMinEquityStopLossValueSourceForSelectedAccount(ISelectedAccountProvider selectedAccountProvider);
  }
}
