/*
 * Handles taps on link spans in a TextView. Only press and release are intercepted, and every
 * other action goes to the standard Touch scrolling handler. A press selects the link's range, a
 * release runs its OnClick, and touches away from a link clear the selection and fall through to
 * Touch.
 */
using Android.Text;
using Android.Text.Method; 
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.HtmlTextView.TagsAndStyles;

namespace Mobile.Droid.miriNex.Views.Controls.HtmlTextView
{
    public class HtmlLinkMovementMethod : LinkMovementMethod
    {
        public override bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent motionEvent)
        {
            var action = motionEvent.Action;
            if (action != MotionEventActions.Up && action != MotionEventActions.Down)
                return Touch.OnTouchEvent(widget, buffer, motionEvent);

            return HandleAction(widget, buffer, motionEvent, action);
        }

        private static bool HandleAction(TextView widget, ISpannable buffer, MotionEvent motionEvent, MotionEventActions action)
        {
            var urlSpan = GetAHtmlTagUrlSpan(widget, buffer, motionEvent);

            if (urlSpan == null)
            {
                // Clears any link selection left by an earlier press; returning false reports the
                // event as not consumed.
                Selection.RemoveSelection(buffer);
                Touch.OnTouchEvent(widget, buffer, motionEvent);
                return false;
            }

            HandleUrlSpan(widget, buffer, action, urlSpan);
            return true;
        }

        private static void HandleUrlSpan(TextView widget, ISpannable buffer, MotionEventActions action, AHtmlTagURLSpan urlSpan)
        {
            switch (action)
            {
                case MotionEventActions.Up:
                    urlSpan.OnClick(widget);
                    break;
                case MotionEventActions.Down:
                    // Selecting the span's start-to-end range marks the pressed link.
                    Selection.SetSelection(buffer, buffer.GetSpanStart(urlSpan), buffer.GetSpanEnd(urlSpan));
                    break;
            }
        }

        private static AHtmlTagURLSpan GetAHtmlTagUrlSpan(TextView widget, ISpannable buffer, MotionEvent motionEvent)
        {
            var offset = widget.GetOffset(motionEvent);
            // A zero-width range returns the ClickableSpans touching that offset, and only the
            // first is checked. If it is another ClickableSpan type, such as ActionUrlSpan, the
            // cast yields null and the touch is treated as one on plain text.
            var links = buffer.GetSpans(offset, offset, Java.Lang.Class.FromType(typeof(ClickableSpan)));

            if (links.Length == 0)
                return null;

            return links[0] as AHtmlTagURLSpan;
        }
    }
}
