/*
 * Creates an already-copied value source bound to one strategy provider and to the provider of the
 * selected account.
 */
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.StrategyProviders;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying {
  public interface IStrategyAlreadyCopiedValueSourceFactory {
    IStrategyAlreadyCopiedValueSource Create(IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider);
  }
}
