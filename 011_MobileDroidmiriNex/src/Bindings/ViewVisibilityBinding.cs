/*
 * Writes a bound ViewStates value straight to a view's Visibility, so Visible, Invisible and Gone
 * pass through unchanged.
 */
using Android.Views;

namespace Mobile.Droid.miriNex.Bindings
{
    public sealed class ViewVisibilityBinding : MvxAndroidTargetBinding<View, ViewStates>
    {
        public ViewVisibilityBinding(View view)
            : base(view)
        {
        }

        protected override void SetValueImpl(View target, ViewStates value)
        {
            target.Visibility = value;
        }
    }
}
