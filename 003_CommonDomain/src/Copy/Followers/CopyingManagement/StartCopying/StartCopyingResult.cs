/*
 * Server reply to a start-copying request, holding either an error or the id of the newly created
 * strategy follower.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    public class StartCopyingResult : ServerResult
    {
        public StartCopyingResult(Error error)
            : base(error)
        {
        }

        /// <summary>
        /// The success constructor does not pass an error to the base class, so StrategyFollowerId
        /// is meaningful only on this path.
        /// </summary>
        public StartCopyingResult(long strategyFollowerId)
        {
            StrategyFollowerId = strategyFollowerId;
        }

        public long StrategyFollowerId { get; }
    }
}
