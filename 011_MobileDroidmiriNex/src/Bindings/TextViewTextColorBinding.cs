/*
 * Sets a text view's text color from a bound nullable color, and null leaves the current color.
 * Name holds the fixed string TextViewTextColorBinding.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Widget;

namespace Mobile.Droid.miriNex.Bindings
{
    [Preserve(AllMembers = true)]
    public class TextViewTextColorBinding : MvxAndroidTargetBinding<TextView, Color?>
    {
        public static readonly string Name = "TextViewTextColorBinding";

        public TextViewTextColorBinding(TextView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(TextView textView, Color? color)
        {
            if (color == null)
            {
                return;
            }

            textView.SetTextColor(color.Value);
        }
    }
}
