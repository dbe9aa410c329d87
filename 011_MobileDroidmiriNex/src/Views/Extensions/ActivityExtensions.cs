/*
 * Sets an activity window's layout direction from a cached culture service, but only on Android
 * API levels below 24.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Common.Domain.Application;
using static Core.Framework.Extension.Extensions.ObjectExtensions;


namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class ActivityExtensions
    {
        public static void InitLayoutDirection(this Activity activity)
        {
            if ((int)Build.VERSION.SdkInt < 24)
            {
                var cachedCultureUIThreadService = RootResolver.Instance.Resolve<IDroidCachedCultureUIThreadService>();
                // Nothing changes unless the service has a cached value and reports that the phone
                // culture differs from the app culture.
                if (!cachedCultureUIThreadService.HasValue)
                    return;

                if (!cachedCultureUIThreadService.IsPhoneCultureDiffersFromAppCulture)
                    return;

                // The service's right-to-left flag picks Rtl or Ltr for the window's DecorView.
                activity.Window.NotNull().DecorView.LayoutDirection = cachedCultureUIThreadService.IsRightToLeftLayout ? LayoutDirection.Rtl : LayoutDirection.Ltr;
            }
        }
    }
}
