/*
 * Returns a task that waits until the copy status reader reports that follower requests are
 * allowed, cancelled through the public token's system token.
 */
using Common.Domain.Copy;
using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;

namespace Common.Domain.Extensions
{
    public static class RequestStatusExtensions
    {
        public static Task FollowersRequestsAllowedAsync(this ICopyAvailableRequestsStatusReader statusReader, IPublicCancellationToken publicCancellationToken)
        {
            return AsyncRequestStatusSubscription.WaitForStatus(statusReader, AvailableStatus.FollowersRequestsAllowed, publicCancellationToken.SystemThreadingToken);
        }
    }
}
