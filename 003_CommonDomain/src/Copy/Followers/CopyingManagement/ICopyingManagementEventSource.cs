using System;

namespace Common.Domain.Copy.Followers.CopyingManagement {
  /// <summary>
  /// Raises copy events for the current user's followings; the first argument is the follower id.
  /// </summary>
  public interface ICopyingManagementEventSource {
    event Action<long, decimal>
      CopyingStarted;   // Event should be raised when current user started any of his followings.
    event Action<long> CopyingStopped;   // Event should be raised when current user stopped any of his followings.
    event Action<long> CopyingRestarted; // Event should be raised when current user restarted any of his followings.

    /// <summary>
    /// Deposit is passed on to CopyingStarted.
    /// </summary>
    void RaiseCopyingStarted(long followerId, decimal deposit);
    void RaiseCopyingStopped(long followerId);
    void RaiseCopyingRestarted(long followerId);
  }
}
