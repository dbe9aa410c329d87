using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.CId;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection.Tasks;
using Common.Domain.MaintenanceMode;
using Common.Domain.Partner;
using Common.Domain.Promises;
using Common.Domain.Repositories.Account;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Connection
{
    /// <summary>
    /// Signs in to, signs up at and signs out of the identity hub through its communicator and keeps
    /// the hub connection's state; signs in to a trader account at the trading server with the
    /// account's token from the hub (the first loginable account after each hub sign-in, unless one
    /// is already signed in) and keeps that connection's state. A connection that is lost is reported
    /// as a connection error and opened again, each attempt after the wait that the reconnection delay
    /// provider gives: the hub's with the last sign-in's tokens, then the trading server's with the
    /// account that was signed in. Every call runs on the main thread.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IConnectionManager))]
    public class ConnectionManager : IConnectionManager
    {
        private readonly CIdCommunicator _communicator;
        private readonly CIdMainConnectionStatusProvider _cId;
        private readonly ServerConnectionStatusProvider _server;
        private readonly ServerCommunicator _serverCommunicator;
        private readonly LinkedAccountRepository _accounts;
        private readonly TradingAccountInfoRepository _tradingAccountInfo;
        private readonly IMainThreadDispatcher _mainThread;
        private readonly Lazy<ICTraderIBParametersStorage> _ibParameters;
        private readonly IReconnectionDelayProvider _reconnectionDelay;
        private ICIdTraderAccount _loggingIn;
        // The last hub sign-in's tokens, and the account signed in to at the trading server: a lost connection signs in again with them.
        private string _authToken, _reconnectToken;
        private ICIdTraderAccount _signedInAccount;
        // True from a lost hub (or trading) connection until it is back, or the user signs out or disconnects.
        private bool _reconnectCId, _reconnectServer;
        private bool _reconnectingCId, _reconnectingServer;
        private TaskCompletionSource<bool> _maintenanceEnded = new TaskCompletionSource<bool>();

        public ConnectionManager(CIdCommunicator communicator, CIdMainConnectionStatusProvider cId, ServerConnectionStatusProvider server,
            ServerCommunicator serverCommunicator, LinkedAccountRepository accounts, TradingAccountInfoRepository tradingAccountInfo, IMainThreadDispatcher mainThread,
            Lazy<ICTraderIBParametersStorage> ibParameters, IReconnectionDelayProvider reconnectionDelay, IMaintenanceModeInfoService maintenanceModeInfoService)
        {
            _ibParameters = ibParameters;
            _reconnectionDelay = reconnectionDelay;
            _communicator = communicator;
            _cId = cId;
            _server = server;
            _serverCommunicator = serverCommunicator;
            _accounts = accounts;
            _tradingAccountInfo = tradingAccountInfo;
            _mainThread = mainThread;
            _communicator.ConnectionLost += OnCIdConnectionLost;
            _communicator.RegisterCallback<ProtoCHCtidAuthEvent>((authEvent, _) => _cId.OnAuthEvent(new CIdAuthEventArgs(authEvent.OneTimeAuthToken,
                CIdAuthMethod.Regular, _communicator.ClientAgent, authEvent.Profile.UserId, authEvent.Profile.Email, authEvent.Profile.PreferredLanguage, false)));
            _communicator.RegisterCallback<ProtoCHCtidTokenIsNotAuthenticatedEvent>((_, _) => _cId.OnCtidIsNotAuthenticatedEvent());
            _serverCommunicator.ConnectionLost += OnServerConnectionLost;
            _cId.SignedOut += () => DisconnectFromServer(DisconnectReason.Manually);
            _accounts.Ready += LoginToFirstAccount;
            // The end of a maintenance ends the wait before the next attempt (the end raises the event on the main thread).
            maintenanceModeInfoService.MaintenanceModeChanged += mode =>
            {
                if (!mode.IsMaintenanceMode)
                    _maintenanceEnded.TrySetResult(true);
            };
        }

        public IServerConnectionStatusProvider Server => _server;
        public ICIdMainConnectionStatusProvider CId => _cId;

        public event Action CanLoginToServerChanged;

        public IPromise<AuthenticationActionResult> LoginToServer(ICIdTraderAccount cIdTraderAccount)
        {
            _reconnectServer = false;
            var promise = new Promise<AuthenticationActionResult>();
            _mainThread.ExecuteAsync(async () => promise.RaiseCompleted(await Login(cIdTraderAccount)));
            return promise;
        }

        /// <summary>
        /// The account's token from the hub, the trading server's sign-in with it, then the ready
        /// account (its balance) and group; a refusal at any step is reported with its reason. An account
        /// signed in before is left first.
        /// </summary>
        private async Task<AuthenticationActionResult> Login(ICIdTraderAccount account)
        {
            if (_cId.Status.Value.State != CIdMainConnectionState.Authenticated || account == null)
                return Failed(ConnectionFailedResult.AuthenticationFailed);
            _loggingIn = account;
            try
            {
                if (_serverCommunicator.IsConnected)
                {
                    await _serverCommunicator.LogOut();
                    _server.OnDisconnected(DisconnectReason.Manually);
                }

                var token = await _communicator.SendRequestAsTask<ProtoCHGetTraderAccountAuthTokenRes>(
                    new ProtoCHGetTraderAccountAuthTokenReq { CtidTraderAccountId = account.CtidTraderAccountId }, System.Threading.CancellationToken.None);
                if (!token.Succeed)
                    return Failed(token.Error is ConnectionError ? ConnectionFailedResult.ConnectionFailed : ConnectionFailedResult.AccountNotFound);
                if (!await _serverCommunicator.Connect())
                    return Failed(ConnectionFailedResult.ConnectionFailed);
                _server.OnConnected();
                var auth = await _serverCommunicator.SendRequestAsTask<ProtoTraderAuthTokenRes>(new ProtoTraderAuthTokenReq
                {
                    Login = account.TraderLogin, Token = token.Response.AuthToken, BrokerName = account.BrokerName, PlantId = account.PlantId,
                    Environment = account.Environment
                }, System.Threading.CancellationToken.None);
                if (!auth.Succeed)
                {
                    _serverCommunicator.Disconnect();
                    return Failed(ToFailedResult(auth.Error));
                }

                var ready = await _serverCommunicator.SendRequestAsTask<ProtoReadyAccountRes>(new ProtoReadyAccountReq(), System.Threading.CancellationToken.None);
                if (!ready.Succeed)
                {
                    _serverCommunicator.Disconnect();
                    return Failed(ToFailedResult(ready.Error));
                }

                var group = await _serverCommunicator.SendRequestAsTask<ProtoReadyGroupRes>(new ProtoReadyGroupReq(), System.Threading.CancellationToken.None);
                if (!group.Succeed)
                {
                    _serverCommunicator.Disconnect();
                    return Failed(ToFailedResult(group.Error));
                }

                _accounts.OnTraderUpdated(ready.Response.Trader);
                _tradingAccountInfo.OnSignedIn(ready.Response.Trader, group.Response.Group);
                _serverCommunicator.OnSignedIn(account);
                _signedInAccount = account;
                _server.OnAuthenticated(account);
                return new AuthenticationActionResult(account);
            }
            finally
            {
                _loggingIn = null;
            }
        }

        private AuthenticationActionResult Failed(ConnectionFailedResult reason)
        {
            _server.OnAuthenticateFailed(reason);
            return new AuthenticationActionResult(reason);
        }

        /// <summary>The trading server's refusal (the result code's name, see ProtoResultCode) as the reason the app tells.</summary>
        private static ConnectionFailedResult ToFailedResult(Error error) =>
            error is ConnectionError ? ConnectionFailedResult.ConnectionFailed
            : error.ErrorCode == nameof(ProtoResultCode.ACCOUNT_DISABLED) ? ConnectionFailedResult.AccountDisabled
            : error.ErrorCode == nameof(ProtoResultCode.ACCOUNT_NOT_FOUND) ? ConnectionFailedResult.AccountNotFound
            : ConnectionFailedResult.AuthenticationFailed;

        /// <summary>After the hub's account list loads: the first loginable account, unless an account is signed in or being signed in to.</summary>
        private void LoginToFirstAccount()
        {
            if (_server.CurrentTraderAccount != null || _loggingIn != null)
                return;
            var first = ((ILoginableLinkedAccountRepository) _accounts).Accounts.FirstOrDefault();
            if (first != null)
                LoginToServer(first);
        }

        /// <summary>A trading connection that drops leaves the account, is reported as a connection error and is opened again.</summary>
        private void OnServerConnectionLost()
        {
            _server.OnDisconnected(DisconnectReason.ConnectionError);
            _reconnectServer = _signedInAccount != null;
            ReconnectToServer();
        }

        /// <summary>
        /// Signs in again to the account whose trading connection was lost, while the hub is signed in (a hub sign-in
        /// after a lost hub connection starts this again); attempts that cannot reach the server are repeated.
        /// </summary>
        private async void ReconnectToServer()
        {
            if (_reconnectingServer)
                return;
            _reconnectingServer = true;
            try
            {
                while (_reconnectServer && _cId.Status.Value.State == CIdMainConnectionState.Authenticated && _loggingIn == null)
                {
                    await WaitBeforeReconnecting();
                    if (!_reconnectServer || _cId.Status.Value.State != CIdMainConnectionState.Authenticated || _loggingIn != null)
                        return;
                    var result = await Login(_signedInAccount);
                    // Signed in, or refused: either ends it; only a server out of reach is tried again.
                    if (result.ConnectionFailedResult != ConnectionFailedResult.ConnectionFailed)
                        _reconnectServer = false;
                }
            }
            finally
            {
                _reconnectingServer = false;
            }
        }

        /// <summary>The reconnection delay provider's wait (longer in maintenance), which the end of a maintenance cuts short.</summary>
        private Task WaitBeforeReconnecting()
        {
            if (_maintenanceEnded.Task.IsCompleted)
                _maintenanceEnded = new TaskCompletionSource<bool>();
            return Task.WhenAny(Task.Delay(_reconnectionDelay.GetDelayBetweenAttempts()), _maintenanceEnded.Task);
        }

        /// <summary>Leaves the account (the server is told) and closes the trading connection.</summary>
        public void DisconnectFromServer(DisconnectReason reason) =>
            _mainThread.TryExecuteSyncOrSchedule(async () =>
            {
                _reconnectServer = false;
                _signedInAccount = null;
                await _serverCommunicator.LogOut();
                _server.OnDisconnected(reason);
            }, PublicCancellationToken.None);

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
                OnLoggedIn(profile, CIdLoginMethod.Token, false, true, result.Response.ReconnectToken);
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
                OnLoggedIn(profile, loginMethod, result.Response.NewlyCreated, false, null);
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
                OnLoggedIn(profile, CIdLoginMethod.Email, false, false, response.ReconnectToken);
                return new CIdCredentialsAuthenticationResult(response.AuthToken, response.OneTimeAuthToken, profile, response.ReconnectToken);
            });

        public Task<CIdSignUpResult> SignUpToCId(string email, string password, bool reconnectAutomatically) =>
            _mainThread.ExecuteAsync(async () =>
            {
                var request = new ProtoCHCreateCtidReq { Email = email, Password = password, OriginalClientAgent = _communicator.ClientAgent };
                // The partner who invited the user (the referral link's id) is named to the hub; the key is chosen (the stand-in reads the same).
                if (_ibParameters.Value.GetPartnerIdParameter() is { Length: > 0 } partnerId)
                    request.CustomUserParams.Add(new ProtoCHCustomUserParams { Key = "partnerId", Value = partnerId });
                var result = await Authenticate<ProtoCHCreateCtidRes>(request);
                if (!result.Succeed)
                    return new CIdSignUpResult(result.Error);
                var profile = ToProfile(result.Response.Profile, reconnectAutomatically);
                OnLoggedIn(profile, CIdLoginMethod.Email, true, false, result.Response.ReconnectToken);
                return new CIdSignUpResult(result.Response.ReconnectToken, profile);
            });

        /// <summary>The hub forgets the session's token, then the connection closes and the user is signed out.</summary>
        public Task LogOutFromCId(DisconnectReason reason) =>
            _mainThread.ExecuteAsync(async () =>
            {
                _reconnectCId = false;
                _authToken = _reconnectToken = null;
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
                _reconnectCId = false;
                _communicator.Disconnect();
                OnCIdDisconnected(disconnectReason);
            }, PublicCancellationToken.None);

        /// <summary>A hub connection that drops while signed in is reported as a connection error and opened again.</summary>
        private void OnCIdConnectionLost()
        {
            _reconnectCId |= _cId.Status.Value.State == CIdMainConnectionState.Authenticated && _authToken != null;
            OnCIdDisconnected(DisconnectReason.ConnectionError);
            ReconnectToCId();
        }

        /// <summary>
        /// Opens the hub connection again and signs in with the last sign-in's auth and reconnect tokens (the token sign-in that
        /// the protocol takes them in); attempts that cannot reach the hub are repeated. Tokens that the hub refuses sign the
        /// user out, so the sign-in screen shows.
        /// </summary>
        private async void ReconnectToCId()
        {
            if (_reconnectingCId)
                return;
            _reconnectingCId = true;
            try
            {
                while (_reconnectCId)
                {
                    await WaitBeforeReconnecting();
                    if (!_reconnectCId || _cId.Status.Value.State != CIdMainConnectionState.Disconnected || !await _communicator.Connect())
                        continue;
                    var result = await LoginToCId(_authToken, _reconnectToken);
                    if (result.Succeed || !_reconnectCId || result.Error is ConnectionError)
                        continue;
                    _reconnectCId = false;
                    _authToken = _reconnectToken = null;
                    _communicator.Disconnect();
                    _cId.OnSignedOut(DisconnectReason.ConnectionError);
                    CanLoginToServerChanged.Raise();
                }
            }
            finally
            {
                _reconnectingCId = false;
            }
        }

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

        private void OnLoggedIn(CIdUserProfile profile, CIdLoginMethod loginMethod, bool isNewlyCreated, bool automatically, string reconnectToken)
        {
            _reconnectCId = false;
            _authToken = profile.AuthToken;
            _reconnectToken = reconnectToken;
            _cId.OnLoggedIn(profile, loginMethod, isNewlyCreated, automatically);
            CanLoginToServerChanged.Raise();
            // The trading connection lost with the hub's comes back once the hub has (the same user again).
            if (_cId.IsReconnected)
                ReconnectToServer();
            else
                _reconnectServer = false;
        }

        private static CIdUserProfile ToProfile(ProtoCHCtidProfile profile, bool saveAuthToken) =>
            new CIdUserProfile(profile.UserId, profile.Email, profile.Nickname, profile.AuthToken, profile.CtidStatus == ProtoCHCtidStatus.CTID_ACTIVE,
                DateTimeOffset.FromUnixTimeMilliseconds(profile.UtcCreateTimestamp).UtcDateTime, profile.PreferredLanguage,
                profile.ShouldSerializeTimezoneShift() ? TimeSpan.FromMinutes(profile.TimezoneShift) : (TimeSpan?) null, null, saveAuthToken);
    }
}
