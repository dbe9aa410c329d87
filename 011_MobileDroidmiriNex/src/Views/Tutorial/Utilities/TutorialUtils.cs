/*
 * Reads the platform's "status_bar_height" dimension in pixels, and returns 0 when no such
 * resource identifier is found.
 */
using Android.Content;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
    public class TutorialUtils
    {
        public static int GetStatusBarHeight(Context context)
        {
            var result = 0;
            var resourceId = context.Resources.GetIdentifier("status_bar_height", "dimen", "android");
            if (resourceId > 0)
            {
                result = context.Resources.GetDimensionPixelSize(resourceId);
            }
            return result;
        }
    }
}
