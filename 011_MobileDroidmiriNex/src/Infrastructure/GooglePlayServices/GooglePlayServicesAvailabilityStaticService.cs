/*
 * Checks once, on first read, whether Google Play Services reports success for the application
 * context. The answer is cached for the life of the process.
 */
using System;
using Android.App;
using Android.Gms.Common;

namespace Mobile.Droid.miriNex.Infrastructure.GooglePlayServices
{
	public static class GooglePlayServicesAvailabilityStaticService
	{
		private static readonly Lazy<bool> _isAvailable = new Lazy<bool>(GetAvailability);

		public static bool IsAvailable => _isAvailable.Value;

		private static bool GetAvailability()
		{
			return GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(Application.Context) == ConnectionResult.Success;
		}
	}
}
