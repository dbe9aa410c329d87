/*
 * Exposes the cached, process-wide Google Play Services availability check through an instance
 * interface.
 */
namespace Mobile.Droid.miriNex.Infrastructure.GooglePlayServices
{
	public class GooglePlayServicesAvailabilityService : IGooglePlayServicesAvailabilityService
	{
		public bool IsAvailable => GooglePlayServicesAvailabilityStaticService.IsAvailable;
	}
}
