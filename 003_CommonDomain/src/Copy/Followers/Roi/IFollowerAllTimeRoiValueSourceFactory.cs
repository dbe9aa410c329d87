/*
 * Creates an all-time ROI value source for one follower.
 */
namespace Common.Domain.Copy.Followers.Roi {
  public interface IFollowerAllTimeRoiValueSourceFactory {
    IFollowerAllTimeRoiValueSource Create(IFollower follower);
  }
}
