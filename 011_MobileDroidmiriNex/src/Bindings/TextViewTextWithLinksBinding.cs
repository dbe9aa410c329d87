/*
 * Sets a TextView's text and turns the web URLs in it into tappable blue links.
 */
using Android.Graphics;
using Android.Text.Method;
using Android.Text.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Bindings
{
    public class TextViewTextWithLinksBinding : MvxAndroidTargetBinding<TextView, string>
    {
        public TextViewTextWithLinksBinding(TextView target)
            :base(target)
        {
        }

        protected override void SetValueImpl(TextView textView, string text)
        {
            textView.Text = text;
            // Linkify scans the text already set, so it must run after the Text assignment;
            // LinkMovementMethod then makes the link spans respond to taps.
            Linkify.AddLinks(textView, MatchOptions.WebUrls);
            textView.MovementMethod = LinkMovementMethod.Instance;
            textView.SetLinkTextColor(Color.Blue);
        }
    }
}
