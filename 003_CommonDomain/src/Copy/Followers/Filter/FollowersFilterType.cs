/*
 * Combinable follower filter flags; for example, Active | StoppedByMe equals 3, and None is 0.
 */
using System;

namespace Common.Domain.Copy.Followers.Filter {
  [Flags]
  public enum FollowersFilterType {
    None = 0,
    Active = 1 << 0,
    StoppedByMe = 1 << 1,
    RemovedByProvider = 1 << 2
  }
}
