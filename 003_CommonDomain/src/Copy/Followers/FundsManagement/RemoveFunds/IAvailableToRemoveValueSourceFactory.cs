using Common.Domain.Repositories;

namespace Common.Domain.Copy.Followers.FundsManagement.RemoveFunds {
  /// <summary>
  /// Creates a source for the amount that can be removed from a follower.
  /// </summary>
  public interface IAvailableToRemoveValueSourceFactory {
    IAvailableToRemoveValueSource Create(IRepositoryItemProvider<IFollower> followerProvider);
  }
}
