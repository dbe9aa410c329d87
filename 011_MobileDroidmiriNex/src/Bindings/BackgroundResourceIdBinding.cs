/*
 * Applies a bound resource id as the view's background; zero is skipped, because it is not a valid
 * Android resource id, so the current background stays.
 */
using Android.Runtime;
using Android.Views;

namespace Mobile.Droid.miriNex.Bindings
{
    [Preserve(AllMembers = true)]
    public sealed class BackgroundResourceIdBinding : MvxAndroidTargetBinding<View, int>
    {
        public BackgroundResourceIdBinding(View view) : base(view)
        {
        }

        protected override void SetValueImpl(View target, int resourceId)
        {
            if (resourceId == 0)
            {
                return;
            }

            target.SetBackgroundResource(resourceId);
        }
    }
}
