/*
 * Outcome of a CId authentication, with a success flag and an optional Error describing the
 * failure.
 */
using Common.Domain.Promises;

namespace Common.Domain.Connection
{
    public class CIdAuthenticationResult : IPromiseResult
    {
        public CIdAuthenticationResult(bool succeed, Error error)
        {
            Succeed = succeed;
            Error = error;
        }

        public Error Error { get; }

        public bool Succeed { get; }
    }
}
