/*
 * Two checks on a candidate parent account: whether it is the parent of a follower, and whether it
 * matches the given parent parameters.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Copy.Followers.Account {
  public interface IParentAccountCheckingService {
    bool CheckIfAccountIsParentForFollower(ICIdTraderAccount parent, IFollower follower);
    bool CheckIfAccountIsMatchingParentParameters(ICIdTraderAccount parent, ParentAccountParameters parameters);
  }
}
