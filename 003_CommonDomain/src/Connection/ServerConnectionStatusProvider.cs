using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.User;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Connection
{
    /// <summary>
    /// The trading server connection's state. No trading server client is in the build, so it stays
    /// disconnected with no account; a refused sign-in is reported through AuthenticateFailed.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IServerConnectionStatusProvider), typeof(ICurrentTraderAccountProvider), typeof(ServerConnectionStatusProvider))]
    public class ServerConnectionStatusProvider : ReadyStatusProviderBase, IServerConnectionStatusProvider
    {
        public ConnectionState State { get; private set; }
        public ICIdTraderAccount CurrentTraderAccount { get; private set; }

        public event Action<AuthenticatedArgs> Authenticated;
        public event Action<DisconnectReason> Disconnected;
        public event Action<ConnectionFailedResult> AuthenticateFailed;
        public event Action AuthenticationTimeoutNeedReconnection;
        public event Action CurrentTraderAccountChanged;

        internal void OnAuthenticateFailed(ConnectionFailedResult result) => AuthenticateFailed.Raise(result);

    }
}
