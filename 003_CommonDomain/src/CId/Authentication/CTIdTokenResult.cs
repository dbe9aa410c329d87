/*
 * Wraps a single token string, which stays fixed after construction.
 */
namespace Common.Domain.CId.Authentication;

public class CTIdTokenResult
{
    public CTIdTokenResult(string token)
    {
        Token = token;
    }

    public string Token { get; }
}
