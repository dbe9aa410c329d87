// Stand-in for the Segment analytics Android SDK: com.segment.analytics.ValueMap, a map of settings values.
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Segment.Analytics
{
	[Register("com/segment/analytics/ValueMap", DoNotGenerateAcw = true)]
	public class ValueMap : Java.Lang.Object
	{
		readonly Dictionary<string, Java.Lang.Object> values = new();
		public Java.Lang.Object Get(string key) => values.TryGetValue(key, out var v) ? v : null;
		public ValueMap PutValue(string key, Java.Lang.Object value) { values[key] = value; return this; }
	}
}
