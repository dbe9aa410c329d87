/*
 * Maps the app's screen orientation to Android's. Only Unspecified and SensorPortrait are handled,
 * and any other value throws, so each new orientation needs a case.
 */
using System;
using Android.Content.PM;

namespace Mobile.Droid.miriNex.Extensions;

internal static class ScreenOrientationExtensions
{
    internal static ScreenOrientation ToAndroidOrientation(this ViewModels.Main.ScreenOrientation.ScreenOrientation screenOrientation)
    {
        return screenOrientation switch
        {
            ViewModels.Main.ScreenOrientation.ScreenOrientation.Unspecified => ScreenOrientation.Unspecified,
            ViewModels.Main.ScreenOrientation.ScreenOrientation.SensorPortrait => ScreenOrientation.SensorPortrait,
            _ => throw new ArgumentOutOfRangeException(nameof(screenOrientation))
        };
    }
}
