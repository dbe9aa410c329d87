/*
 * Applies the color state list named by a resource id as the ImageView's tint, going through
 * ImageViewCompat.
 */
using Android.Widget;
using AndroidX.Core.Widget;

namespace Mobile.Droid.miriNex.Bindings
{
    public sealed class ImageTintFromResourceIdBinding : MvxAndroidTargetBinding<ImageView, int>
    {
        public ImageTintFromResourceIdBinding(ImageView view) : base(view)
        {
        }

        protected override void SetValueImpl(ImageView view, int resourceId)
        {
            // A zero id or a view without resources leaves the current tint unchanged.
            if (view.Context?.Resources == null || resourceId == 0)
            {
                return;
            }

            var tintedColor = view.Context.Resources.GetColorStateList(resourceId);
            ImageViewCompat.SetImageTintList(view, tintedColor);
        }
    }
}
