/*
 * Lifecycle states of a follower; Started is the default zero value.
 */
namespace Common.Domain.Copy.Followers {
  public enum FollowerStatus {
    Started,
    Stopping,
    Stopped,
    Error,
    Deleted
  }
}
