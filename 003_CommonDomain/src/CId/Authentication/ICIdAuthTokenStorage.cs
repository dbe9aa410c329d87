namespace Common.Domain.CId.Authentication;

/// <summary>
/// Auth tokens of trader accounts, by login.
/// </summary>
public interface ICIdAuthTokenStorage
{
    void SetAuthToken(long login, string authToken);

    string GetAuthToken(long login);

    void ClearAuthToken(long login);
}
