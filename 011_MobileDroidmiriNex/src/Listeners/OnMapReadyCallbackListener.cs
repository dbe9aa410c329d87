/*
 * Passes the map to an action when it becomes ready, but checks the token first, so a request
 * cancelled in the meantime never runs the action.
 */
using System;
using Android.Gms.Maps;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.miriNex.Listeners
{
    /// <summary>
    /// Passes the ready map to an action unless the token was cancelled meanwhile.
    /// </summary>
    public sealed class OnMapReadyCallbackListener : Java.Lang.Object, IOnMapReadyCallback
    {
        private readonly Action<GoogleMap> _onMapReady;
        private readonly IPublicCancellationToken _cancellationToken;

        public OnMapReadyCallbackListener(Action<GoogleMap> onMapReady, IPublicCancellationToken cancellationToken)
        {
            _onMapReady = onMapReady;
            _cancellationToken = cancellationToken;
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            // The check happens at callback time because the map becomes ready asynchronously,
            // possibly after the token has been cancelled.
            if (_cancellationToken.IsCancellationRequested)
            {
                return;
            }

            _onMapReady(googleMap);
        }
    }
}
