/*
 * Contract for broker authentication. AuthenticateAsync yields an account-level result, and
 * ConnectAsync yields a connection result, each within timeoutSecs. Their parameter orders differ,
 * so match arguments by name.
 */
using Common.Domain.CId.Account;
using Common.Domain.CId.TraderAccount;
using Common.Domain.Promises;
using Config.Api;
using Config.Api.Settings;

namespace Common.Domain.Connection
{
    public interface IAuthProvider
    {
        IPromise<AuthenticationActionResult> AuthenticateAsync(
            ICredentials credentials,
            ICIdTraderAccount cIdTraderAccount, 
            IBrokerSettings brokerSettings, 
            IProxyConfiguration proxyConfiguration, 
            int timeoutSecs);
        
        IPromise<IConnectedResult> ConnectAsync(
            ICIdTraderAccount cIdTraderAccount,
            IBrokerSettings brokerSettings,
            ICredentials credentials, 
            IProxyConfiguration proxyConfiguration,
            int timeoutSecs);
    }
}
