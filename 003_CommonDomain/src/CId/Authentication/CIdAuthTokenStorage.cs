/*
 * Keeps auth tokens in memory, keyed by trader login, and is exported as the ICIdAuthTokenStorage
 * implementation. Each call logs the login and the method name but not the token value.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Domain.CId.Authentication;

[Export(typeof(ICIdAuthTokenStorage))]
public class CIdAuthTokenStorage : ICIdAuthTokenStorage
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CIdAuthTokenStorage));
    private readonly Dictionary<long, string> _authTokens = new();

    public void SetAuthToken(long login, string authToken)
    {
        _logger.Info($"{nameof(SetAuthToken)} for {login}.");
        // The indexer assignment replaces any token already stored for this login.
        _authTokens[login] = authToken;
    }

    public string GetAuthToken(long login)
    {
        _logger.Info($"{nameof(GetAuthToken)} for {login}.");
        return _authTokens.GetItemOrDefault(login);
    }

    public void ClearAuthToken(long login)
    {
        _logger.Info($"{nameof(ClearAuthToken)} for {login}.");
        // Removing a login that has no token returns false and changes nothing.
        _authTokens.Remove(login);
    }
}
