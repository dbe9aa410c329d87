/*
 * Stores the chosen follower filter flags and raises Changed when they change.
 */
using System;

namespace Common.Domain.Copy.Followers.Filter {
  public interface IFollowersFilterStorage {
    FollowersFilterType FilterTypes { get; set; }
    event Action Changed;
  }
}
