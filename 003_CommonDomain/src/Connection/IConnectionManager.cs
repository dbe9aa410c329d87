/*
 * Manages two connections, the trading server and CId, each with its own status provider. CId
 * login accepts auth and reconnect tokens, an external token with its type, or credentials;
 * sign-up uses email and password. All CId calls are Task-based with typed results, while server
 * login takes an ICIdTraderAccount and returns a promise. Every disconnect or log-out call takes a
 * DisconnectReason.
 */
using Common.Domain.CId;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Promises;
using System;
using System.Threading.Tasks;

namespace Common.Domain.Connection
{
    public interface IConnectionManager
    {
        IServerConnectionStatusProvider Server { get; }
        ICIdMainConnectionStatusProvider CId { get; }

        IPromise<AuthenticationActionResult> LoginToServer(ICIdTraderAccount cIdTraderAccount);

        void DisconnectFromServer(DisconnectReason reason);

        Task<CIdTokenAuthenticationResult> LoginToCId(string authToken, string reconnectToken);

        Task<CIdExternalTokenAuthenticationResult> LoginToCIdWithExternalToken(string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn);

        Task<CIdCredentialsAuthenticationResult> LoginToCIdWithCredentials(string login, string password, bool keepLoggedIn);

        Task<CIdSignUpResult> SignUpToCId(string email, string password, bool reconnectAutomatically);

        Task LogOutFromCId(DisconnectReason reason);
        event Action CanLoginToServerChanged;
        void DisconnectFromCId(DisconnectReason disconnectReason);
    }
}
