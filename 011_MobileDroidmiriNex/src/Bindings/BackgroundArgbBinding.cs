/*
 * Binds a nullable Argb value to a view's background color, converting it with ToAndroidColor; a
 * null value leaves the current background as it is.
 */
using Android.Views;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Bindings
{
    public sealed class BackgroundArgbBinding : MvxAndroidTargetBinding<View, Argb?>
    {
        public BackgroundArgbBinding(View view)
            : base(view)
        {
        }

        protected override void SetValueImpl(View target, Argb? argb)
        {
            if (!argb.HasValue)
            {
                return;
            }

            target.SetBackgroundColor(argb.Value.ToAndroidColor());
        }
    }
}
