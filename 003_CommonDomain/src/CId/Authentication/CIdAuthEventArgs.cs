/*
 * Holds the outcome of one authentication as read-only values that are set only by the
 * constructor.
 */
namespace Common.Domain.CId.Authentication;

/// <summary>
/// The class has no base class, so it does not derive from EventArgs.
/// </summary>
public class CIdAuthEventArgs
{
    public CIdAuthEventArgs(string oneTimeAuthToken, CIdAuthMethod authMethod, string clientAgent, long userId,
        string email, string preferredLanguage, bool isFirstAuthentication)
    {
        OneTimeAuthToken = oneTimeAuthToken;
        AuthMethod = authMethod;
        ClientAgent = clientAgent;
        UserId = userId;
        Email = email;
        PreferredLanguage = preferredLanguage;
        IsFirstAuthentication = isFirstAuthentication;
    }

    public string OneTimeAuthToken { get; }
    public CIdAuthMethod AuthMethod { get; }
    public string ClientAgent { get; }
    public long UserId { get; }
    public string Email { get; }
    public string PreferredLanguage { get; }
    public bool IsFirstAuthentication { get; }
}
