// Stand-in for the AppsFlyer Android SDK: com.appsflyer.deeplink.DeepLinkResult, the outcome of a deep-link lookup.
using Android.Runtime;

namespace Com.Appsflyer.Deeplink
{
	[Register("com/appsflyer/deeplink/DeepLinkResult", DoNotGenerateAcw = true)]
	public class DeepLinkResult : Java.Lang.Object
	{
	}
}
