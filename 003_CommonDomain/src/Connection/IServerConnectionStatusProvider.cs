/*
 * Exposes the server connection state, readiness and the current trader account. It raises events
 * for authentication success, disconnection with a reason, authentication failure, and an
 * authentication timeout that needs a reconnection.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.User;

namespace Common.Domain.Connection {
  public interface IServerConnectionStatusProvider :
    ICurrentTraderAccountProvider,
    IReadyStatusProviderExtended {
    ConnectionState State { get; }
    event Action<AuthenticatedArgs> Authenticated;
    event Action<DisconnectReason> Disconnected;
    event Action<ConnectionFailedResult> AuthenticateFailed;
    event Action AuthenticationTimeoutNeedReconnection;
  }
}
