/*
 * Tries to fill in a follower's parent account parameters and returns no result.
 */
namespace Common.Domain.Copy.Followers {
  public interface IFollowerParentAccountParametersInitService {
    void TryInitParentAccountParameters(IFollower follower);
  }
}
