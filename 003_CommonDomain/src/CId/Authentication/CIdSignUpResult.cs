/*
 * Result of a sign-up. Success carries the reconnect token and the profile with a null error;
 * failure sets only the error and leaves both properties null.
 */
using Common.Domain.CId.Account;
using Common.Domain.Connection;

namespace Common.Domain.CId.Authentication
{
    public class CIdSignUpResult : CIdAuthenticationResult
    {
        public CIdSignUpResult(Error error) : base(false, error)
        {
        }

        public CIdSignUpResult(string reconnectToken, CIdUserProfile profile) : base(true, null)
        {
            ReconnectToken = reconnectToken;
            Profile = profile;
        }

        public string ReconnectToken { get; }
        public CIdUserProfile Profile { get; }
    }
}
