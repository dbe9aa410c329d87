/*
 * Converts dp to pixels using the system display density and truncates the result; for example, 10
 * dp at density 2.75 gives 27.
 */
using Android.Content.Res;

namespace Mobile.Droid.miriNex.Extensions;

public static class IntExtensions
{
    public static int DpToPx(this int dp)
    {
        return (int)(dp * Resources.System!.DisplayMetrics!.Density);
    }
}
