// Stand-in for the Segment analytics Android SDK: com.segment.analytics.ValueMap, a map of settings values.
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Segment.Analytics
{
	[Register("com/segment/analytics/ValueMap", DoNotGenerateAcw = true)]
	public class ValueMap : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new();
		public IReadOnlyDictionary<string, object> Values => values;
		public ValueMap PutValue(string key, Java.Lang.Object value) { values[key] = value; return this; }
		public void PutAll(IDictionary<string, object> map) { foreach (var kv in map) values[kv.Key] = kv.Value; }
	}
}
