/*
 * Shows a MapCoordinate as a single marker on a MapView, deferring the heavy map work until the
 * recycler view is idle. The constructor schedules CreateMap, which starts the map and requests it
 * asynchronously. OnMapReady and SetValueImpl each schedule TryToSetCoordinate, which acts only
 * once both the GoogleMap and a coordinate are present, so the two may arrive in either order. One
 * cancellation token is shared by every scheduled call and the map-ready listener, and Dispose
 * cancels it.
 */
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Mobile.Droid.miriNex.Listeners;
using Mobile.Droid.miriNex.Services;
using Common.Domain.Application;
using Mobile.ViewModels.Apps.Blotter.Items.CtidLogin;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.miriNex.Bindings
{
    public class GoogleMapBinding : MvxAndroidTargetBinding<MapView, MapCoordinate>
    {
        private readonly MapView _googleMapView;

        private readonly PrivateCancellationToken _privateCancellationToken;

        private readonly Mobile.Droid.Infrastructure.Services.IRecyclerViewIdleService _recyclerViewIdleService;

        private MapCoordinate _coordinateToSet;

        private GoogleMap _googleMap;

        /// <summary>
        /// Set once the map has been created, so Dispose calls OnDestroy only on a MapView that got
        /// OnCreate.
        /// </summary>
        private bool _mapCreated;

        public GoogleMapBinding(MapView googleMapView) : base(googleMapView)
        {
            _googleMapView = googleMapView;

            _privateCancellationToken = new PrivateCancellationToken();

            _recyclerViewIdleService = RootResolver.Instance.Resolve<Mobile.Droid.Infrastructure.Services.IRecyclerViewIdleService>();
            _recyclerViewIdleService.ExecuteWhenIdle(CreateMap, "CreateMap", _privateCancellationToken.PublicToken);
        }

        private void CreateMap()
        {
            _mapCreated = true;
            _googleMapView.OnCreate(null);

            var onMapReadyCallbackListener = new OnMapReadyCallbackListener(OnMapReady, _privateCancellationToken.PublicToken);
            _googleMapView.GetMapAsync(onMapReadyCallbackListener);
        }

        private void OnMapReady(GoogleMap googleMap)
        {
            _googleMap = googleMap;

            // The map is display only: all gestures and the map toolbar are turned off.
            _googleMap.UiSettings.SetAllGesturesEnabled(false);
            _googleMap.UiSettings.MapToolbarEnabled = false;

            ScheduleTryToSetCoordinate();
        }

        private void ScheduleTryToSetCoordinate()
        {
            _recyclerViewIdleService.ExecuteWhenIdle(TryToSetCoordinate, "TryToSetCoordinate", _privateCancellationToken.PublicToken);
        }

        private void TryToSetCoordinate()
        {
            // Whichever of the map or the coordinate arrives second performs the update; the
            // earlier call returns here.
            if (_coordinateToSet == null || _googleMap == null)
            {
                return;
            }

            var latLng = new LatLng(_coordinateToSet.Latitude, _coordinateToSet.Longitude);

            var options = new MarkerOptions();
            options.SetPosition(latLng);
            options.SetTitle(_coordinateToSet.City);
            options.SetIcon(BitmapDescriptorFactory.DefaultMarker(215f));

            _googleMap
                .AddMarker(options)
                .ShowInfoWindow();

            _googleMap.MoveCamera(CameraUpdateFactory.NewLatLngZoom(latLng, 12));

            _googleMapView.Visibility = Android.Views.ViewStates.Visible;
        }

        protected override void SetValueImpl(MapView target, MapCoordinate value)
        {
            // A null coordinate is ignored, keeping the previous coordinate and the current
            // visibility.
            if (value == null)
            {
                return;
            }

            _coordinateToSet = value;

            // Hidden until TryToSetCoordinate places the marker and moves the camera, which makes
            // the view visible again.
            _googleMapView.Visibility = Android.Views.ViewStates.Gone;
            ScheduleTryToSetCoordinate();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _privateCancellationToken.Cancel();
                if (_mapCreated)
                {
                    _googleMapView.OnDestroy();
                }
            }

            base.Dispose(isDisposing);
        }
    }
}
