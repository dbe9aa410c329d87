/*
 * Holds the outcome of restarting copying: either the shared Success value, or a failure built
 * from an Error.
 */
using Common.Domain.Connection;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying
{
    public readonly struct RestartCopyingResult
    {
        public bool Succeed { get; }
        public Error Error { get; }

        public static readonly RestartCopyingResult Success = new RestartCopyingResult(true);

        /// <summary>
        /// Always marks failure, even when the given error is null.
        /// </summary>
        public RestartCopyingResult(Error error)
        {
            Error = error;
            Succeed = false;
        }

        private RestartCopyingResult(bool succeed)
        {
            Succeed = succeed;
            Error = null;
        }
    }
}
