using System;
using Mobile.Droid.miriNex.Infrastructure.GooglePlayServices;
namespace Mobile.Droid.miriNex.Services;
/// <summary>
/// Provide better API to check Google Map availability on actual device where App is running.
/// Usually, Google Map availability states this device have Google Play Service installed. But this not guarantees it can work.
/// </summary>
public static class GoogleMapAvailabilityService
{
    /// <summary>
    /// Availability is checked once per process and cached, including a false result.
    /// </summary>
    private static readonly Lazy<bool> _lazyValue = new(GetAvailability);

    private static bool GetAvailability() => GooglePlayServicesAvailabilityStaticService.IsAvailable && IsAvailableOnAndroid10WithOldVersionOfGoogleMapsLibraryCTXM6433();

    /// <summary>
    /// Creating the Apache HTTP type fails where that library is absent, which this check treats as
    /// maps being unusable.
    /// </summary>
    private static bool IsAvailableOnAndroid10WithOldVersionOfGoogleMapsLibraryCTXM6433()
    {
        try
        {
            //Shadow Google API library issue
            _ = new Org.Apache.Http.ProtocolVersion("", 1, 1);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static bool IsGoogleMapAvailable() => _lazyValue.Value;
}
