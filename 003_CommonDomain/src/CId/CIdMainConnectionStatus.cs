/*
 * Describes the main CId connection state as an immutable value: an Authenticating, Authenticated
 * or Disconnected state plus an optional disconnect reason. Shared instances cover the states that
 * have no reason. The public constructor builds a Disconnected status that carries a specific
 * reason.
 */
using Common.Domain.Connection;
using JetBrains.Annotations;
using static Common.Domain.Connection.DisconnectReason;


namespace Common.Domain.CId
{
    [PublicAPI]
    public class CIdMainConnectionStatus : ICIdConnectionStatus
    {
        public static readonly CIdMainConnectionStatus Authenticating = new CIdMainConnectionStatus(CIdMainConnectionState.Authenticating);
        public static readonly CIdMainConnectionStatus Authenticated = new CIdMainConnectionStatus(CIdMainConnectionState.Authenticated);
        public static readonly CIdMainConnectionStatus DisconnectedWithNoReason = new CIdMainConnectionStatus(CIdMainConnectionState.Disconnected);

        private CIdMainConnectionStatus(CIdMainConnectionState state)
        {
            State = state;
        }

        public CIdMainConnectionStatus(DisconnectReason disconnectReason)
        {
            State = CIdMainConnectionState.Disconnected;
            DisconnectReason = disconnectReason;
        }

        [NotNull]
        public CIdMainConnectionState State { get; }

        [CanBeNull]
        public DisconnectReason? DisconnectReason { get; }

        /// <summary>
        /// True when the reason equals Manually, and also true when there is no reason at all, so
        /// Authenticated and DisconnectedWithNoReason both return true.
        /// </summary>
        public bool IsDisconnectedManually => DisconnectReason?.Equals(Manually) ?? true;
    }
}
