/*
 * Adds the Immutable flag to PendingIntent flags on API level 23 (M) and later. On older levels
 * the flags are returned unchanged.
 */
using Android.App;
using Android.OS;

namespace Mobile.Droid.miriNex.Extensions;

internal static class PendingIntentFlagsExtensions
{
    public static PendingIntentFlags WithImmutableFlag(this PendingIntentFlags pendingIntentFlags)
    {
        var sdkInt = Build.VERSION.SdkInt;
        if (sdkInt >= BuildVersionCodes.M)
        {
            return pendingIntentFlags | PendingIntentFlags.Immutable;
        }

        return pendingIntentFlags;
    }
}
