/*
 * Reports the trading server connection's state for troubleshooting. GetState snapshots the
 * connection state, the current trader login and the server version. An Authenticated handler,
 * subscribed in the constructor, keeps the most recently authenticated account, so its login is
 * still reported when there is no current account.
 */
using Common.Domain.Application;
using Common.Domain.CId.Account;
using Common.Domain.ServerVersion;
using JetBrains.Annotations;


namespace Common.Domain.Connection.Troubleshooting
{
    [PublicAPI]
    public class ServerConnectionStateProvider : ITroubleshootingServiceStateProvider
    {
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly IServerVersionRepository _serverVersionRepository;
        private ICIdTraderAccount _lastCIdTraderAccount;

        public ServerConnectionStateProvider([NotNull] IServerConnectionStatusProvider serverConnectionStatusProvider, [NotNull] IServerVersionRepository serverVersionRepository)
        {
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _serverVersionRepository = serverVersionRepository;
            _serverConnectionStatusProvider.Authenticated += OnAuthenticated;
        }

        public IServiceState GetState()
        {
            return new ServerConnectionTroubleshootingState
            {
                State = _serverConnectionStatusProvider.State,
                CurrentLogin = _serverConnectionStatusProvider.CurrentTraderAccount?.TraderLogin,
                LastLogin = _lastCIdTraderAccount?.TraderLogin,
                ServerVersion = _serverVersionRepository.ServerVersion,
            };
        }

        private void OnAuthenticated(AuthenticatedArgs authenticatedArgs)
        {
            // Replaced on each authentication and never cleared, so LastLogin shows the latest
            // account even when CurrentLogin is null.
            _lastCIdTraderAccount = authenticatedArgs.Account;
        }
    }

    [PublicAPI]
    public class ServerConnectionTroubleshootingState : IServiceState
    {
        /// <summary>
        /// Fixed label identifying this service in the troubleshooting state.
        /// </summary>
        [NotNull]
        public string Name => "Server Connection";

        public ConnectionState State { get; set; }

        public long? CurrentLogin { get; set; }

        public long? LastLogin { get; set; }

        [CanBeNull]
        public string ServerVersion { get; set; }
    }
}
