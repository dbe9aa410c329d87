// Stand-in for the Segment analytics Android SDK: com.segment.analytics.ValueMap, a map of settings values.
using Android.Runtime;

namespace Com.Segment.Analytics
{
	[Register("com/segment/analytics/ValueMap", DoNotGenerateAcw = true)]
	public class ValueMap : Java.Lang.Object
	{
	}
}
