/*
 * Holds the identity hub session's state, which ConnectionManager drives through the internal On*
 * methods: the status value, the ready flag, the signed-in profile and how it was signed in. Each
 * method updates this state first and raises its events after, so handlers read the new values. A
 * dropped connection keeps the profile, and only sign-out clears it, which lets the next automatic
 * sign-in of the same user count as a reconnection.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Connection
{
    /// <summary>
    /// The identity hub connection's state as the connection manager sets it: disconnected (not
    /// signed in) at first, authenticating while a sign-in runs, authenticated with the user's profile
    /// once signed in. Ready while authenticated. Used on the main thread.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICIdMainConnectionStatusProvider), typeof(ICIdLoggedInUserService), typeof(CIdMainConnectionStatusProvider))]
    public class CIdMainConnectionStatusProvider : ReadyStatusProviderBase, ICIdMainConnectionStatusProvider
    {
        /// <summary>
        /// Starts disconnected with no reason, and the status changes are made on the main thread.
        /// </summary>
        private readonly VariableValueSource<ICIdConnectionStatus> _status =
            new VariableValueSource<ICIdConnectionStatus>(CIdMainConnectionStatus.DisconnectedWithNoReason, ThreadKind.Main);

        public IVariableValueSource<ICIdConnectionStatus> Status => _status;
        /// <summary>
        /// Kept through OnDisconnected and cleared only by OnSignedOut.
        /// </summary>
        public ICIdUserProfile LoggedInUser { get; private set; }
        public bool IsLoggedInAutomatically { get; private set; }
        public bool IsReconnected { get; private set; }

        public event Action ProfileUpdated;
        public event Action<CIdLoggedInEventArgs> LoggedIn;
        public event Action<Error> LoginError;
        public event Action ConnectionLost;
        public event Action SignedOut;
        public event Action<CIdAuthEventArgs> AuthEventReceived;
        public event Action CtidIsNotAuthenticatedEventReceived;

        internal void OnAuthenticating() => _status.SetValue(CIdMainConnectionStatus.Authenticating);

        internal void OnLoggedIn(CIdUserProfile profile, CIdLoginMethod loginMethod, bool isNewlyCreated, bool automatically)
        {
            // A sign-in with the stored tokens after the connection was lost is a reconnection.
            IsReconnected = automatically && LoggedInUser != null && LoggedInUser.UserId == profile.UserId;
            // IsReconnected is worked out above from the previous user, so the user must be
            // replaced only after it. For example, user 5 signed in again automatically after a
            // drop gives true, and the same user signing in by hand gives false.
            IsLoggedInAutomatically = automatically;
            LoggedInUser = profile;
            // Status and readiness are set before the events, and ConnectionManager reads
            // IsReconnected right after this returns.
            _status.SetValue(CIdMainConnectionStatus.Authenticated);
            IsReady = true;
            ProfileUpdated.Raise();
            LoggedIn.Raise(new CIdLoggedInEventArgs(profile, loginMethod, isNewlyCreated));
        }

        internal void OnLoginFailed(Error error)
        {
            // A failed sign-in goes back to disconnected and leaves the previous user in place.
            _status.SetValue(CIdMainConnectionStatus.DisconnectedWithNoReason);
            LoginError.Raise(error);
        }

        /// <summary>The connection dropped: the user stays known (for a sign-in with the tokens).</summary>
        internal void OnDisconnected(DisconnectReason reason)
        {
            // The old state must be read before it is overwritten. A drop raises ConnectionLost
            // only from an authenticated session and not for a manual disconnect.
            var wasAuthenticated = Status.Value.State == CIdMainConnectionState.Authenticated;
            _status.SetValue(new CIdMainConnectionStatus(reason));
            IsReady = false;
            if (wasAuthenticated && reason != DisconnectReason.Manually)
                ConnectionLost.Raise();
        }

        internal void OnSignedOut(DisconnectReason reason)
        {
            _status.SetValue(new CIdMainConnectionStatus(reason));
            IsReady = false;
            // Clearing the user means the next sign-in is not counted as a reconnection.
            // ConnectionManager answers SignedOut by leaving the trading server.
            LoggedInUser = null;
            IsLoggedInAutomatically = false;
            IsReconnected = false;
            ProfileUpdated.Raise();
            SignedOut.Raise();
        }

        internal void OnAuthEvent(CIdAuthEventArgs args) => AuthEventReceived.Raise(args);

        internal void OnCtidIsNotAuthenticatedEvent() => CtidIsNotAuthenticatedEventReceived.Raise();
    }
}
