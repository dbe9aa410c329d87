/*
 * Holds followers, looks them up by id, reports extended readiness, and raises FollowerUpdated
 * with the changed follower.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Copy.Followers {
  public interface IFollowerRepository: IItemByIdProvider<IFollower>, IReadyStatusProviderExtended {
    IRepositoryItems<IFollower> Followers { get; }

    event Action<IFollower> FollowerUpdated;
  }
}
