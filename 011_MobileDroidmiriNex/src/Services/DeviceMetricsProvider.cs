using Android.Util;

namespace Mobile.Droid.miriNex.Services
{
	/// <summary>
	/// The screen's size from the display metrics: in pixels, and in density-independent units.
	/// </summary>
	public class DeviceMetricsProvider : IDeviceMetricsProvider
	{
		private static DisplayMetrics Metrics => Android.App.Application.Context.Resources.DisplayMetrics;

		public double Width => WidthPixels / (double)Metrics.Density;

		public double Height => HeightPixels / (double)Metrics.Density;

		public int WidthPixels => Metrics.WidthPixels;

		public int HeightPixels => Metrics.HeightPixels;
	}
}
