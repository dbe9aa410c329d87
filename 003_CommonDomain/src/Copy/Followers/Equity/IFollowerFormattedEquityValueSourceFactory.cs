/*
 * Creates a formatted equity value source for one follower.
 */
namespace Common.Domain.Copy.Followers.Equity {
  public interface IFollowerFormattedEquityValueSourceFactory {
    IFollowerFormattedEquityValueSource Create(IFollower follower);
  }
}
