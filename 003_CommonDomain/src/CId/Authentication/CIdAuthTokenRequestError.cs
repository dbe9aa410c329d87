namespace Common.Domain.CId.Authentication;

/// <summary>
/// Why an account auth token request failed; no caller tells the causes apart yet.
/// </summary>
public enum CIdAuthTokenRequestError
{
    Unknown,
}
