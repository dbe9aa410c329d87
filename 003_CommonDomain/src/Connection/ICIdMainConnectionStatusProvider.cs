/*
 * Main CId connection state. It exposes status as a variable value source and flags for automatic
 * login and reconnection. Events cover login, login error, lost connection, sign-out and
 * authentication messages. It extends ICIdLoggedInUserService, so the logged-in profile comes with
 * it.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.ValueSources;
using System;

namespace Common.Domain.Connection
{
    public interface ICIdMainConnectionStatusProvider : ICIdLoggedInUserService, IReadyStatusProviderExtended
    {
        IVariableValueSource<ICIdConnectionStatus> Status { get; }
        bool IsLoggedInAutomatically { get; }
        bool IsReconnected { get; }

        event Action<CIdLoggedInEventArgs> LoggedIn;
        event Action<Error> LoginError;
        event Action ConnectionLost;
        event Action SignedOut;

        event Action<CIdAuthEventArgs> AuthEventReceived;
        event Action CtidIsNotAuthenticatedEventReceived;
    }
}
