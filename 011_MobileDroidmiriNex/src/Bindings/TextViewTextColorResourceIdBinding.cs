/*
 * Resolves a bound color resource id through the ColorFromResourceId extension and applies the
 * result as the text color. Null and zero ids are both skipped and leave the current color,
 * because zero is never a valid resource id.
 */
using Android.Runtime;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Bindings
{
    [Preserve(AllMembers = true)]
    public class TextViewTextColorResourceIdBinding : MvxAndroidTargetBinding<TextView, int?>
    {
        public TextViewTextColorResourceIdBinding(TextView target)
                   : base(target)
        {
        }

        protected override void SetValueImpl(TextView textView, int? value)
        {
            if (value == null)
            {
                return;
            }

            var colorId = value.Value;
            if (colorId == 0)
            {
                return;
            }

            var color = colorId.ColorFromResourceId();

            textView.SetTextColor(color);
        }
    }
}
