/*
 * Sets a TextView's text color from a nullable Argb via ToAndroidColor; a null value leaves the
 * color unchanged.
 */
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Bindings
{
    public class TextViewArgbToTextColorBinding : MvxAndroidTargetBinding<TextView, Argb?>
    {
        private readonly TextView _view;

        public TextViewArgbToTextColorBinding(TextView view)
            :base(view)
        {
            _view = view;
        }

        protected override void SetValueImpl(TextView target, Argb? argb)
        {
            if (!argb.HasValue)
            {
                return;
            }

            // Writes to the view captured in the constructor, not to the target argument.
            _view.SetTextColor(argb.NotNull().ToAndroidColor());
        }
    }
}
