/*
 * Shows a bound resource id in an image view. Null leaves the current image, while any non-null
 * id, zero included, goes straight to SetImageResource.
 */
using Android.Widget;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ImageResourceFromIdBinding : MvxAndroidTargetBinding<ImageView, int?>
    {
        private readonly ImageView _imageView;

        public ImageResourceFromIdBinding(ImageView imageView) : base(imageView)
        {
            _imageView = imageView;
        }

        protected override void SetValueImpl(ImageView target, int? value)
        {
            if (value == null)
            {
                return;
            }
            _imageView.SetImageResource(value.Value);
        }
    }
}
