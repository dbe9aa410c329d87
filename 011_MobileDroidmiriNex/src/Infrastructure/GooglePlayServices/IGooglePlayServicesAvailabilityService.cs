/*
 * Reports whether Google Play Services can be used on this device.
 */
namespace Mobile.Droid.miriNex.Infrastructure.GooglePlayServices
{
	public interface IGooglePlayServicesAvailabilityService
	{
		bool IsAvailable { get; }
	}
}
