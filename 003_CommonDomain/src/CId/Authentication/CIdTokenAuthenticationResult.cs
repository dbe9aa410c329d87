/*
 * Result of a token sign-in. Success carries the profile, the reconnect token and the auth token
 * with a null error. Failure sets only the error and leaves all three properties null.
 */
using Common.Domain.CId.Account;
using Common.Domain.Connection;

namespace Common.Domain.CId.Authentication
{
    public class CIdTokenAuthenticationResult : CIdAuthenticationResult
    {
        public CIdTokenAuthenticationResult(CIdUserProfile profile, string reconnectToken, string authToken)
            : base(true, null)
        {
            Profile = profile;
            ReconnectToken = reconnectToken;
            AuthToken = authToken;
        }

        public CIdTokenAuthenticationResult(Error error) : base(false, error)
        {
        }

        public CIdUserProfile Profile { get; }
        public string ReconnectToken { get; }
        public string AuthToken { get; }
    }
}
