/*
 * Holds visible followers with readiness, and answers for a trader account whether it has any
 * visible follower and how many.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Copy.Followers {
  public interface IVisibleFollowerRepository : IReadyStatusProvider {
    IRepositoryItems<IFollower> Followers { get; }
		bool HasVisibleFollower(ICIdTraderAccount account);
		int GetVisibleFollowersCount(ICIdTraderAccount arg);
	}
}
