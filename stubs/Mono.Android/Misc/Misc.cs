// Stand-in for Mono.Android's Android.Views.InputMethods, Android.Content.PM and Android.Manifest.
using Android.OS;

namespace Android.Views.InputMethods
{
	public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

	/// <summary>There is no soft keyboard here: hiding it only says whether the window was there.</summary>
	public class InputMethodManager : Java.Lang.Object
	{
		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => windowToken != null;
	}
}

namespace Android.Content.PM
{
	public enum Permission { Denied = -1, Granted = 0 }
}

namespace Android
{
	public static class Manifest
	{
		public static class Permission
		{
			public const string GetAccounts = "android.permission.GET_ACCOUNTS";
		}
	}
}

namespace Java.Util
{
	public class ArrayList : Java.Lang.Object
	{
		readonly System.Collections.Generic.List<Java.Lang.Object> items = new();
		public bool Add(Java.Lang.Object item) { items.Add(item); return true; }
	}
}

namespace Org.Apache.Http
{
	/// <summary>The legacy Apache HTTP client that Android ships for old Google Maps versions; only the type that loads it.</summary>
	public class ProtocolVersion : Java.Lang.Object
	{
		public ProtocolVersion(string protocol, int major, int minor) { }
	}
}
