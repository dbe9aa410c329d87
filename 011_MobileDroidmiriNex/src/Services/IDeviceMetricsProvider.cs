/*
 * Screen width and height, both as doubles and as pixel counts.
 */
namespace Mobile.Droid.miriNex.Services
{
	public interface IDeviceMetricsProvider
	{
		double Width { get; }

		double Height { get; }

		int WidthPixels { get; }

		int HeightPixels { get; }
	}
}
