/*
 * Holds the trading server connection's state and readiness, which change only through the
 * internal On… calls, and raises the matching events. IsReady becomes true only on authentication
 * and false on a failed sign-in or a disconnect. The current trader account and its change event
 * are forwarded straight to the communicator, so they are not kept here.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.User;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Connection
{
    /// <summary>
    /// The trading server connection's state, which ConnectionManager moves: connected while the
    /// channel is open, authenticated (and ready) once signed in to a trader account, which is then
    /// the current trader account (the communicator's).
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IServerConnectionStatusProvider), typeof(ICurrentTraderAccountProvider), typeof(ServerConnectionStatusProvider))]
    public class ServerConnectionStatusProvider : ReadyStatusProviderBase, IServerConnectionStatusProvider
    {
        private readonly ServerCommunicator _communicator;

        public ServerConnectionStatusProvider(ServerCommunicator communicator)
        {
            _communicator = communicator;
        }

        public ConnectionState State { get; private set; }
        public ICIdTraderAccount CurrentTraderAccount => _communicator.CurrentTraderAccount;

        public event Action<AuthenticatedArgs> Authenticated;
        public event Action<DisconnectReason> Disconnected;
        public event Action<ConnectionFailedResult> AuthenticateFailed;
        public event Action AuthenticationTimeoutNeedReconnection;

        /// <summary>
        /// The handlers are attached to the communicator's event itself, so they are raised by the
        /// communicator, not by this class.
        /// </summary>
        public event Action CurrentTraderAccountChanged
        {
            add => _communicator.CurrentTraderAccountChanged += value;
            remove => _communicator.CurrentTraderAccountChanged -= value;
        }

        /// <summary>
        /// Connecting moves only the state; readiness waits for authentication.
        /// </summary>
        internal void OnConnected() => State = ConnectionState.Connected;

        internal void OnAuthenticated(ICIdTraderAccount account)
        {
            State = ConnectionState.Authenticated;
            IsReady = true;
            Authenticated.Raise(new AuthenticatedArgs(account));
        }

        internal void OnAuthenticateFailed(ConnectionFailedResult result)
        {
            // A failed sign-in keeps the state Connected when the channel is still open, so a
            // retry can sign in without reconnecting.
            State = _communicator.IsConnected ? ConnectionState.Connected : ConnectionState.Disconnected;
            IsReady = false;
            AuthenticateFailed.Raise(result);
        }

        internal void OnDisconnected(DisconnectReason reason)
        {
            // Disconnected is raised only on leaving a connected or authenticated state, so
            // repeated disconnect calls raise it once.
            var wasConnected = State != ConnectionState.Disconnected;
            State = ConnectionState.Disconnected;
            IsReady = false;
            if (wasConnected)
                Disconnected.Raise(reason);
        }
    }
}
