/*
 * Levels of copy requests allowed, from none, through filtered strategies and followers, to all
 * requests.
 */
namespace Common.Domain.Copy {
  public enum AvailableStatus {
    RequestsDisabled,
    FilteredStrategiesRequestsAllowed,
    FollowersRequestsAllowed,
    AllRequestsAllowed
  }
}
