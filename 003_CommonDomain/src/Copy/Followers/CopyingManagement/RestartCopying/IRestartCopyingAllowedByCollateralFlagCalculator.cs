/*
 * Decides from a follower alone whether copying may be restarted.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying {
  public interface IRestartCopyingAllowedByCollateralFlagCalculator {
    bool CanRestartCopy(IFollower follower);
  }
}
