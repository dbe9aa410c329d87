using System;
using System.Threading.Tasks;
using Common.Domain.CId;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection.Tasks;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Connection
{
    /// <summary>
    /// Signs in to, signs up at and signs out of the identity hub through its communicator and keeps
    /// the hub connection's state; every call runs on the main thread. The trading server side has no
    /// client in the build: a sign-in to an account is refused.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IConnectionManager))]
    public class ConnectionManager : IConnectionManager
    {
        private readonly CIdCommunicator _communicator;
        private readonly CIdMainConnectionStatusProvider _cId;
        private readonly ServerConnectionStatusProvider _server;
        private readonly IMainThreadDispatcher _mainThread;

        public ConnectionManager(CIdCommunicator communicator, CIdMainConnectionStatusProvider cId, ServerConnectionStatusProvider server,
            IMainThreadDispatcher mainThread)
        {
            _communicator = communicator;
            _cId = cId;
            _server = server;
            _mainThread = mainThread;
            _communicator.ConnectionLost += () => OnCIdDisconnected(DisconnectReason.ConnectionError);
            _communicator.RegisterCallback<ProtoCHCtidAuthEvent>((authEvent, _) => _cId.OnAuthEvent(new CIdAuthEventArgs(authEvent.OneTimeAuthToken,
                CIdAuthMethod.Regular, _communicator.ClientAgent, authEvent.Profile.UserId, authEvent.Profile.Email, authEvent.Profile.PreferredLanguage, false)));
            _communicator.RegisterCallback<ProtoCHCtidTokenIsNotAuthenticatedEvent>((_, _) => _cId.OnCtidIsNotAuthenticatedEvent());
        }

        public IServerConnectionStatusProvider Server => _server;
        public ICIdMainConnectionStatusProvider CId => _cId;

        public event Action CanLoginToServerChanged;

        public IPromise<AuthenticationActionResult> LoginToServer(ICIdTraderAccount cIdTraderAccount)
        {
            var result = _cId.Status.Value.State == CIdMainConnectionState.Authenticated
                ? AuthenticationActionResult.Unknown
                : AuthenticationActionResult.AuthenticationFailed;
            _server.OnAuthenticateFailed(result.ConnectionFailedResult);
            return new Promise<AuthenticationActionResult>(result);
        }

        public void DisconnectFromServer(DisconnectReason reason)
        {
            // Nothing to close: no trading server connection is ever open.
        }

        public Task<CIdTokenAuthenticationResult> LoginToCId(string authToken, string reconnectToken) =>
            _mainThread.ExecuteAsync(async () =>
            {
                var request = new ProtoCHCtidTokenAuthReq { AuthToken = authToken, ClientAgent = _communicator.ClientAgent };
                if (!string.IsNullOrEmpty(reconnectToken))
                    request.ReconnectToken = reconnectToken;
                var result = await Authenticate<ProtoCHCtidTokenAuthRes>(request);
                if (!result.Succeed)
                    return new CIdTokenAuthenticationResult(result.Error);
                var profile = ToProfile(result.Response.Profile, true);
                OnLoggedIn(profile, CIdLoginMethod.Token, false, true);
                return new CIdTokenAuthenticationResult(profile, result.Response.ReconnectToken, result.Response.AuthToken);
            });

        public Task<CIdExternalTokenAuthenticationResult> LoginToCIdWithExternalToken(string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn) =>
            _mainThread.ExecuteAsync(async () =>
            {
                var request = new ProtoCHSocialAuthCtidReq
                {
                    AccessToken = externalToken,
                    ClientAgent = _communicator.ClientAgent,
                    Provider = externalTokenType == ExternalTokenType.Google ? ProtoCHSocialProvider.GOOGLE
                        : externalTokenType == ExternalTokenType.Apple ? ProtoCHSocialProvider.APPLE : ProtoCHSocialProvider.FACEBOOK,
                    PreferredLanguage = string.Empty,
                    KeepLoggedIn = keepLoggedIn
                };
                var result = await Authenticate<ProtoCHSocialAuthCtidRes>(request);
                if (!result.Succeed)
                    return new CIdExternalTokenAuthenticationResult(result.Error);
                var profile = ToProfile(result.Response.Profile, keepLoggedIn);
                var loginMethod = externalTokenType == ExternalTokenType.Google ? CIdLoginMethod.Google
                    : externalTokenType == ExternalTokenType.Apple ? CIdLoginMethod.Apple : CIdLoginMethod.Facebook;
                OnLoggedIn(profile, loginMethod, result.Response.NewlyCreated, false);
                return new CIdExternalTokenAuthenticationResult(profile, result.Response.NewlyCreated);
            });

        public Task<CIdCredentialsAuthenticationResult> LoginToCIdWithCredentials(string login, string password, bool keepLoggedIn) =>
            _mainThread.ExecuteAsync(async () =>
            {
                var request = new ProtoCHAuthCtidReq { Login = login, Password = password, ClientAgent = _communicator.ClientAgent, KeepLoggedIn = keepLoggedIn };
                var result = await Authenticate<ProtoCHAuthCtidRes>(request);
                if (!result.Succeed)
                    return new CIdCredentialsAuthenticationResult(result.Error);
                var response = result.Response;
                var profile = ToProfile(response.Profile, keepLoggedIn);
                OnLoggedIn(profile, CIdLoginMethod.Email, false, false);
                return new CIdCredentialsAuthenticationResult(response.AuthToken, response.OneTimeAuthToken, profile, response.ReconnectToken);
            });

        public Task<CIdSignUpResult> SignUpToCId(string email, string password, bool reconnectAutomatically) =>
            _mainThread.ExecuteAsync(async () =>
            {
                var request = new ProtoCHCreateCtidReq { Email = email, Password = password, OriginalClientAgent = _communicator.ClientAgent };
                var result = await Authenticate<ProtoCHCreateCtidRes>(request);
                if (!result.Succeed)
                    return new CIdSignUpResult(result.Error);
                var profile = ToProfile(result.Response.Profile, reconnectAutomatically);
                OnLoggedIn(profile, CIdLoginMethod.Email, true, false);
                return new CIdSignUpResult(result.Response.ReconnectToken, profile);
            });

        /// <summary>The hub forgets the session's token, then the connection closes and the user is signed out.</summary>
        public Task LogOutFromCId(DisconnectReason reason) =>
            _mainThread.ExecuteAsync(async () =>
            {
                if (_communicator.IsReady)
                    await _communicator.SendRequestAsTask<ProtoCHRevokeCtidAuthTokenRes>(new ProtoCHRevokeCtidAuthTokenReq(), System.Threading.CancellationToken.None);
                _communicator.Disconnect();
                var wasSignedIn = _cId.LoggedInUser != null;
                _cId.OnSignedOut(reason);
                if (wasSignedIn)
                    CanLoginToServerChanged.Raise();
            });

        public void DisconnectFromCId(DisconnectReason disconnectReason) =>
            _mainThread.TryExecuteSyncOrSchedule(() =>
            {
                _communicator.Disconnect();
                OnCIdDisconnected(disconnectReason);
            }, PublicCancellationToken.None);

        private void OnCIdDisconnected(DisconnectReason reason)
        {
            var wasAuthenticated = _cId.Status.Value.State == CIdMainConnectionState.Authenticated;
            _cId.OnDisconnected(reason);
            if (wasAuthenticated)
                CanLoginToServerChanged.Raise();
        }

        /// <summary>Sends a sign-in request (the connection opens first); a refusal sets the state back and reports the error.</summary>
        private async Task<RequestResult<TResponse>> Authenticate<TResponse>(object request) where TResponse : class
        {
            _cId.OnAuthenticating();
            var result = await _communicator.SendRequestAsTask<TResponse>(request, System.Threading.CancellationToken.None);
            if (!result.Succeed)
                _cId.OnLoginFailed(result.Error);

            return result;
        }

        private void OnLoggedIn(CIdUserProfile profile, CIdLoginMethod loginMethod, bool isNewlyCreated, bool automatically)
        {
            _cId.OnLoggedIn(profile, loginMethod, isNewlyCreated, automatically);
            CanLoginToServerChanged.Raise();
        }

        private static CIdUserProfile ToProfile(ProtoCHCtidProfile profile, bool saveAuthToken) =>
            new CIdUserProfile(profile.UserId, profile.Email, profile.Nickname, profile.AuthToken, profile.CtidStatus == ProtoCHCtidStatus.CTID_ACTIVE,
                DateTimeOffset.FromUnixTimeMilliseconds(profile.UtcCreateTimestamp).UtcDateTime, profile.PreferredLanguage,
                profile.ShouldSerializeTimezoneShift() ? TimeSpan.FromMinutes(profile.TimezoneShift) : (TimeSpan?) null, null, saveAuthToken);
    }
}
