/*
 * Makes a text view bold for true and normal for false. Passing a null typeface to SetTypeface
 * selects the default family in that style, which replaces any custom font set earlier.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Widget;

namespace Mobile.Droid.miriNex.Bindings
{
    [Preserve(AllMembers = true)]
    public class TrueToBoldBinding : MvxAndroidTargetBinding<TextView, bool>
    {
        public static readonly string Name = "TrueToBoldBinding";

        public TrueToBoldBinding(TextView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(TextView target, bool value)
        {
            TypefaceStyle typefaceStyle = value ? TypefaceStyle.Bold : TypefaceStyle.Normal;
            target.SetTypeface(null, typefaceStyle);
        }
    }
}
