/*
 * Tints an image view with a single bound color, wrapped in a color state list so that every view
 * state uses it. A null color leaves the existing tint unchanged.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Widget;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ImageTintFromColorBinding : MvxAndroidTargetBinding<ImageView, Color?>
    {
        private readonly ImageView _imageView;

        public ImageTintFromColorBinding(ImageView imageView) : base(imageView)
        {
            _imageView = imageView;
        }

        protected override void SetValueImpl(ImageView target, Color? value)
        {
            if (value == null)
            {
                return;
            }
            ImageViewCompat.SetImageTintList(_imageView, ColorStateList.ValueOf(value.Value));
        }
    }
}
