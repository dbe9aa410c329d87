/*
 * Returns a view's on-screen bounds as a System.Drawing Rectangle, built from its screen location
 * and its current size.
 */
using System.Drawing;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class ViewPositionUtilities
    {
        /// <summary>
        /// GetLocationOnScreen writes x to index 0 and y to index 1 of the caller's array. The
        /// array therefore needs at least two elements and is overwritten on every call.
        /// </summary>
        public static Rectangle GetViewRectangleOnScreen(this View view, int[] sharedUninitializedLocationStorage)
        {
            view.GetLocationOnScreen(sharedUninitializedLocationStorage);
            var xOnScreen = sharedUninitializedLocationStorage[0];
            var yOnScreen = sharedUninitializedLocationStorage[1];

            return new Rectangle(xOnScreen, yOnScreen, view.Width, view.Height);
        }
    }
}
