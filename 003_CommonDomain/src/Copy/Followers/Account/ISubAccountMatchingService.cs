/*
 * Tells whether a sub-account matches the given follower.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Copy.Followers.Account {
  public interface ISubAccountMatchingService {
    bool CheckIfAccountMatchesFollower(ICIdTraderAccount subAccount, IFollower follower);
  }
}
