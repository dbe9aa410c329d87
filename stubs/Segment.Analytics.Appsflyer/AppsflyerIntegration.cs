// Stand-in for Segment's AppsFlyer integration: the factory the analytics builder uses, and the listener that hears the
// install's conversion data. This host has no AppsFlyer connection: no conversion data arrives.
using Com.Segment.Analytics.Integrations;

namespace Com.Segment.Analytics.Android.Integrations.Appsflyer
{
	public class AppsflyerIntegration : Integration
	{
		public interface IConversionListenerDisplay : global::Android.Runtime.IJavaObject
		{
		}

		/// <summary>Where the integration reports conversion data; set before the factory is used.</summary>
		public static IConversionListenerDisplay Cld { get; set; }

		public static Integration.Factory Factory { get; } = new AppsflyerFactory();

		sealed class AppsflyerFactory : Integration.Factory
		{
			public override string Key => "AppsFlyer";
		}
	}
}
