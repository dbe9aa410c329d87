// Stand-in for Xamarin.Essentials' DeviceInfo (Android): the idiom follows the host screen's smallest width, as on
// Android (600 dp and more is a tablet).
using System;

namespace Xamarin.Essentials
{
	public enum DeviceIdiom { Unknown, Phone, Tablet }

	public static class DeviceInfo
	{
		public static DeviceIdiom Idiom
		{
			get
			{
				var metrics = Android.App.Application.Context?.Resources?.DisplayMetrics;
				if (metrics == null) return DeviceIdiom.Unknown;
				return Math.Min(metrics.WidthPixels, metrics.HeightPixels) / metrics.Density >= 600 ? DeviceIdiom.Tablet : DeviceIdiom.Phone;
			}
		}
	}
}
