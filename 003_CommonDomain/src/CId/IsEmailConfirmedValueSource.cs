/*
 * Exposes whether the logged-in user's email is confirmed, as a bool value source bound to the
 * main thread. The value is derived from the connection status provider's current user. The
 * profile-updated and logged-in events invalidate it, so later reads reflect the new profile.
 * Dispose detaches both handlers.
 */
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using System;
using Only = Core.Framework.Extension.Threading.ThreadKind;
using Core.Container.Attributes;


namespace Common.Domain.CId
{
    [Export(typeof(IIsEmailConfirmedValueSource))]
    public class IsEmailConfirmedValueSource : Domain.ValueSources.ValueSource<bool>, IIsEmailConfirmedValueSource, IDisposable
    {
        [NotNull] private readonly Connection.ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;

        public IsEmailConfirmedValueSource(Connection.ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider) : base(Only.Main)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _cIdMainConnectionStatusProvider.ProfileUpdated += Invalidate;
            _cIdMainConnectionStatusProvider.LoggedIn += OnUserLoggedIn;
        }

        private void OnUserLoggedIn(Connection.CIdLoggedInEventArgs cIdUserProfile)
        {
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            // With no logged-in user the value is false rather than null.
            return _cIdMainConnectionStatusProvider.LoggedInUser?.IsEmailConfirmed ?? false;
        }

        public void Dispose()
        {
            _cIdMainConnectionStatusProvider.ProfileUpdated -= Invalidate;
            _cIdMainConnectionStatusProvider.LoggedIn -= OnUserLoggedIn;
        }
    }
}
