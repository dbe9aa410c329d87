/*
 * Gets a follower's equity once, asynchronously; the result may be null. Callers can also register
 * and unregister callbacks that receive equity updates, with each call taking a follower and
 * callback pair.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.Equity {
  public interface IFollowerEquityProvider {
    Task<decimal?> GetFollowerEquityAsync(IFollower follower, IPublicCancellationToken cancellationToken);
    void RegisterEquityUpdateCallback(IFollower follower, Action<decimal> equityUpdateCallback);
    void UnregisterEquityUpdateCallback(IFollower follower, Action<decimal> equityUpdateCallback);
  }
}
