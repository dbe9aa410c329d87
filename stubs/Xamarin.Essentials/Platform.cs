// Stand-in for Xamarin.Essentials' Platform (Android): keeps the current activity; permission results arrive for
// requests made through Permissions, and the stand-in makes none, so there is nothing to complete.
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
	public static class Platform
	{
		public static Activity CurrentActivity { get; private set; }
		public static void Init(Activity activity, Bundle bundle) => CurrentActivity = activity;
		public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
	}
}
