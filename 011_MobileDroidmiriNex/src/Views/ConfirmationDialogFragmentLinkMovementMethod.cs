/*
 * Movement method for dialog text that makes URL links clickable. When a finger lifts over a
 * URLSpan, it opens the link in an app that can handle it. If no app resolves the intent, it
 * copies the link, minus any mailto: prefix, to the clipboard and shows a toast naming it. All
 * other touches go to the standard Touch handling.
 */
using Android.Content;
using Android.Content.PM;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using RootResolver = Core.Framework.Extension.Application.Resolver;

namespace Mobile.Droid.miriNex.Views
{
    public sealed class ConfirmationDialogFragmentLinkMovementMethod : BaseMovementMethod
    {
        /// <summary>
        /// Down and Up over a URLSpan are both consumed so that the Up that opens the link reaches
        /// this method; a Down or Up elsewhere goes to Touch but returns false.
        /// </summary>
        public override bool OnTouchEvent(TextView textView, ISpannable spannable, MotionEvent motionEvent)
        {
            var action = motionEvent?.Action;
            if (action != MotionEventActions.Up && action != MotionEventActions.Down)
            {
                return Touch.OnTouchEvent(textView, spannable, motionEvent);
            }

            var urlSpan = GetUrlSpan(textView, spannable, motionEvent);
            if (urlSpan == null)
            {
                Touch.OnTouchEvent(textView, spannable, motionEvent);
                return false;
            }

            HandleUrlSpan(textView, spannable, action, urlSpan);
            return true;
        }

        /// <summary>
        /// Takes the first ClickableSpan at the touched character offset; if that span isn't a
        /// URLSpan, the result is null even when a later span is one.
        /// </summary>
        private static URLSpan GetUrlSpan(TextView textView, ISpanned spanned, MotionEvent motionEvent)
        {
            var offset = textView.GetOffset(motionEvent);
            var spans = spanned?.GetSpans(offset, offset, Class.FromType(typeof(ClickableSpan)));

            if (spans == null || spans.Length == 0)
            {
                return null;
            }

            return spans[0] as URLSpan;
        }

        private static void HandleUrlSpan(View view,
                                          ISpannable spannable,
                                          MotionEventActions? motionEventActions,
                                          URLSpan urlSpan)
        {
            // Only a finger-up with a view acts; a Down was just consumed to keep the gesture.
            if (!motionEventActions.HasValue || motionEventActions.Value != MotionEventActions.Up || view == null)
            {
                return;
            }

            var intent = new Intent(Intent.ActionView);
            intent.SetData(global::Android.Net.Uri.Parse(urlSpan.URL));

            var pm = view.Context?.PackageManager;

            if (pm != null && intent.ResolveActivityInfo(pm, 0) != null)
            {
                view.Context?.StartActivity(intent);
                return;
            }

            // For example, mailto:support becomes support, while a web link with no handling app
            // is copied unchanged.
            var mailAddress = urlSpan.URL?.Replace("mailto:", "");

            RootResolver.Instance.Resolve<global::Mobile.ViewModels.Services.ICopyTextToClipboardService>().CopyToClipboard(mailAddress);

            Toast.MakeText(view.Context, string.Format(MobileStrings._0_WasCopiedToClipboard, mailAddress),
                ToastLength.Long)?.Show();
        }
    }
}
