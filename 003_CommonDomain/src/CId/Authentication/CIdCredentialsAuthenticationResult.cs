/*
 * Result of a sign-in with credentials. On success it carries the profile, the auth token, the
 * one-time token and the reconnect token, and its error is null. On failure only the error is set
 * and all four properties stay null.
 */
using Common.Domain.CId.Account;
using Common.Domain.Connection;

namespace Common.Domain.CId.Authentication;

public class CIdCredentialsAuthenticationResult : CIdAuthenticationResult
{
    public CIdCredentialsAuthenticationResult(string authToken, string oneTimeAuthToken, CIdUserProfile profile,
        string reconnectToken) : base(true, null)
    {
        Profile = profile;
        ReconnectToken = reconnectToken;
        AuthToken = authToken;
        OneTimeAuthToken = oneTimeAuthToken;
    }

    public CIdCredentialsAuthenticationResult(Error error) : base(false, error)
    {
    }

    public CIdUserProfile Profile { get; }
    public string AuthToken { get; }
    public string OneTimeAuthToken { get; }
    public string ReconnectToken { get; }
}
