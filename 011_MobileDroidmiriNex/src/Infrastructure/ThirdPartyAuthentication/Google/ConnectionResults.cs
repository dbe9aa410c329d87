/*
 * Google Play Services ConnectionResult status codes as an enum. The numbers are the platform's
 * own, so they must not be renumbered. Members are listed alphabetically, not by value.
 */
using System.ComponentModel;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
	[Description("https://developers.google.com/android/reference/com/google/android/gms/common/ConnectionResult")]
	public enum ConnectionResults
	{
		ApiUnavailable = 16,
		Canceled = 13,
		DeveloperError = 10,
		InternalError = 8,
		Interrupted = 15,
		InvalidAccount = 5,
		LicenseCheckFailed = 11,
		NetworkError = 7,
		ResolutionRequired = 6,
		RestrictedProfile = 20,
		ServiceDisabled = 3,
		ServiceInvalid = 9,
		ServiceMissing = 1,
		ServiceMissingPermission = 19,
		ServiceUpdating = 18,
		ServiceVersionUpdateRequired = 2,
		SignInFailed = 17,
		SignInRequired = 4,
		Timeout = 14
	}
}
