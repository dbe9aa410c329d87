/*
 * Promise result for an auth token request. The success constructor sets AuthToken and leaves
 * Error at its default value, and the failure constructor sets Error and leaves AuthToken null.
 */
using Common.Domain.Promises;
using Mobile.LocalizedStrings;

namespace Common.Domain.CId.Authentication;

public class CIdAuthTokenResult : PromiseResult
{
    public CIdAuthTokenResult(string authToken) : base(true)
    {
        AuthToken = authToken;
    }

    public CIdAuthTokenResult(CIdAuthTokenRequestError error) : base(false)
    {
        Error = error;
    }

    public string AuthToken { get; }

    public CIdAuthTokenRequestError Error { get; }
}
