// Stand-in for Mono.Android's Android.OS: Bundle as an in-memory map, window tokens and the build version.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new();
		public bool IsEmpty => values.Count == 0;
		public void PutString(string key, string value) => values[key] = value;
	}

	public interface IBinder : IJavaObject { }
	public class Binder : Java.Lang.Object, IBinder { }

	public static class Build
	{
		public static class VERSION { public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu; }
	}
	public enum BuildVersionCodes { M = 23, O = 26, S = 31, Tiramisu = 33 }
}
