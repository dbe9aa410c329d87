// Stand-in for Google Play services Maps (Android.Gms.Maps): this host has no Play services, so a MapView never gets
// its map (GetMapAsync's callback does not run, as on a device without Play services); the map types keep their state.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Gms.Maps.Model;

namespace Android.Gms.Maps
{
	public interface IOnMapReadyCallback : IJavaObject { void OnMapReady(GoogleMap googleMap); }

	public sealed class GoogleMapOptions : Java.Lang.Object
	{
		public bool LiteMode { get; private set; }
		public GoogleMapOptions InvokeLiteMode(bool enabled) { LiteMode = enabled; return this; }
	}

	[Register("com/google/android/gms/maps/MapView", DoNotGenerateAcw = true)]
	public class MapView : FrameLayout
	{
		public MapView(Context context) : base(context) { }
		public MapView(Context context, GoogleMapOptions options) : base(context) { Options = options; }
		public MapView(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
		public GoogleMapOptions Options { get; }
		public bool IsCreated { get; private set; }
		/// <summary>
		/// OnCreate and OnDestroy only flip IsCreated. In Play services they create and release the
		/// map's own view, and drawing needs the other lifecycle calls too.
		/// </summary>
		public void OnCreate(Bundle savedInstanceState) => IsCreated = true;
		public void OnDestroy() => IsCreated = false;
		/// <summary>The map comes once Play services have it ready; this host has none, so it never comes.</summary>
		public void GetMapAsync(IOnMapReadyCallback callback)
		{
			if (Android.Gms.Common.GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(Context) != Android.Gms.Common.ConnectionResult.Success) return;
			new Handler(Looper.MainLooper).Post(() => callback.OnMapReady(new GoogleMap()));
		}
	}

	public sealed class GoogleMap : Java.Lang.Object
	{
		internal GoogleMap() { }
		public UiSettings UiSettings { get; } = new UiSettings();
		public IList<Marker> Markers { get; } = new List<Marker>();
		public CameraUpdate Camera { get; private set; }
		/// <summary>
		/// The marker is only added to Markers and nothing is drawn. The library's GoogleMap has no
		/// such list.
		/// </summary>
		public Marker AddMarker(MarkerOptions options) { var m = new Marker(options); Markers.Add(m); return m; }
		/// <summary>
		/// Only the last update is stored. The library moves the visible camera, and its own camera
		/// position would reflect the new target and zoom.
		/// </summary>
		public void MoveCamera(CameraUpdate update) => Camera = update;
	}

	public sealed class UiSettings : Java.Lang.Object
	{
		public bool AllGesturesEnabled { get; private set; } = true;
		public bool MapToolbarEnabled { get; set; } = true;
		public void SetAllGesturesEnabled(bool enabled) => AllGesturesEnabled = enabled;
	}

	public sealed class CameraUpdate : Java.Lang.Object
	{
		internal CameraUpdate(LatLng target, float zoom) { Target = target; Zoom = zoom; }
		public LatLng Target { get; }
		public float Zoom { get; }
	}

	public static class CameraUpdateFactory
	{
		public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(latLng, zoom);
	}
}

namespace Android.Gms.Maps.Model
{
	public sealed class LatLng : Java.Lang.Object
	{
		public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
		public double Latitude { get; }
		public double Longitude { get; }
	}

	public sealed class BitmapDescriptor : Java.Lang.Object { internal BitmapDescriptor(float hue) { Hue = hue; } public float Hue { get; } }
	public static class BitmapDescriptorFactory { public static BitmapDescriptor DefaultMarker(float hue) => new BitmapDescriptor(hue); }

	public sealed class MarkerOptions : Java.Lang.Object
	{
		public LatLng Position { get; private set; }
		public string Title { get; private set; }
		public BitmapDescriptor Icon { get; private set; }
		public MarkerOptions SetPosition(LatLng latLng) { Position = latLng; return this; }
		public MarkerOptions SetTitle(string title) { Title = title; return this; }
		public MarkerOptions SetIcon(BitmapDescriptor icon) { Icon = icon; return this; }
	}

	public sealed class Marker : Java.Lang.Object
	{
		internal Marker(MarkerOptions options) { Options = options; }
		public MarkerOptions Options { get; }
		public bool IsInfoWindowShown { get; private set; }
		public void ShowInfoWindow() => IsInfoWindowShown = true;
	}
}
