/*
 * TextView helpers that apply a text appearance on any API level and map a touch point to a
 * character offset in the text.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class TextViewExtensions
    {
        public static void SetTextAppearanceCompat(this TextView textView, Context context, int resId)
        {
            // Below API 23, only the overload that also takes a context is used; from 23 on, the
            // single-argument overload is called.
            if ((int)Build.VERSION.SdkInt < 23)
            {
                // ReSharper disable once IdentifierTypo
                textView.SetTextAppearance(context, resId);
            }
            else
            {
                // ReSharper disable once IdentifierTypo
                textView.SetTextAppearance(resId);
            }
        }
        
        /// <summary>
        /// Returns 0 when either argument is null.
        /// </summary>
        public static int GetOffset(this TextView textView, MotionEvent motionEvent)
        {
            if (motionEvent == null || textView == null)
            {
                return 0;
            }

            // Converts the touch point to layout coordinates: GetX 120, padding 20 and ScrollX 0
            // give x = 100.
            var x = checked((int)motionEvent.GetX() - textView.TotalPaddingLeft + textView.ScrollX);
            var y = checked((int)motionEvent.GetY() - textView.TotalPaddingTop + textView.ScrollY);

            var layout = textView.Layout;
            // Picks the line at height y first, then the character nearest x on that line.
            var line = layout.GetLineForVertical(y);
            return layout.GetOffsetForHorizontal(line, x);
        }
    }
}
