/*
 * Reports the hub connection's state for troubleshooting. GetState builds a fresh snapshot from
 * the status provider. A LoggedIn handler remembers the most recent user profile, so the last user
 * id stays available when no one is logged in. Dispose detaches the handler.
 */
using Common.Domain.Application;
using Common.Domain.CId;
using Common.Domain.CId.Account;
using JetBrains.Annotations;
using System;


namespace Common.Domain.Connection.Troubleshooting
{
    [PublicAPI]
    public class CIdConnectionStateProvider : ITroubleshootingServiceStateProvider, IDisposable
    {
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private ICIdUserProfile _lastLoggedInUser;

        public CIdConnectionStateProvider([NotNull] ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;
        }

        public IServiceState GetState()
        {
            return new CIdConnectionTroubleshootingState
            {
                State = _cIdMainConnectionStatusProvider.Status.Value.State,
                IsLoggedInAutomatically = _cIdMainConnectionStatusProvider.IsLoggedInAutomatically,
                CurrentUserId = _cIdMainConnectionStatusProvider.LoggedInUser?.UserId,
                LastUserId = _lastLoggedInUser?.UserId
            };
        }

        private void OnLoggedIn(CIdLoggedInEventArgs cIdLoggedInEventArgs)
        {
            // Overwritten on every login and never cleared, including on logout.
            _lastLoggedInUser = cIdLoggedInEventArgs.UserProfile;
        }

        public void Dispose()
        {
            _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
        }
    }

    [PublicAPI]
    public class CIdConnectionTroubleshootingState : IServiceState
    {
        [NotNull]
        public string Name { get; } = "Hub Connection";

        public CIdMainConnectionState State { get; set; }

        public bool IsLoggedInAutomatically { get; set; }

        public long? LastUserId { get; set; }

        public long? CurrentUserId { get; set; }
    }
}
