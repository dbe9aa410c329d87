/*
 * Result of an external-token sign-in. Success carries the profile and whether the account was
 * just created; failure carries only the error, with a null profile and IsNewlyCreated left false.
 */
using Common.Domain.CId.Account;
using Common.Domain.Connection;

namespace Common.Domain.CId.Authentication;

public class CIdExternalTokenAuthenticationResult : CIdAuthenticationResult
{
    public CIdExternalTokenAuthenticationResult(CIdUserProfile profile, bool isNewlyCreated)
        : base(true, null)
    {
        Profile = profile;
        IsNewlyCreated = isNewlyCreated;
    }

    public CIdExternalTokenAuthenticationResult(Error error) : base(false, error)
    {
    }

    public CIdUserProfile Profile { get; }
    public bool IsNewlyCreated { get; }
}
