/*
 * Shows an IBrokerLogo in an ImageView when it is a DroidBitmapBrokerLogo, by setting the
 * ImageView to that logo's Bitmap.
 */
using Android.Widget;
using Common.Domain.Broker;
using Mobile.Droid.miriNex.Services;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ImageFromPlatformImageWrapperBinding : MvxAndroidTargetBinding<ImageView, IBrokerLogo>
    {
        private readonly ImageView _imageView;

        public ImageFromPlatformImageWrapperBinding(ImageView imageView)
            : base(imageView)
        {
            _imageView = imageView;
        }

        protected override void SetValueImpl(ImageView target, IBrokerLogo value)
        {
            // A null value or any other IBrokerLogo type clears the image by setting the
            // transparent color resource in place of a bitmap.
            if (!(value is DroidBitmapBrokerLogo droidBitmapBrokerLogo))
            {
                _imageView.SetImageResource(Android.Resource.Color.Transparent);
                return;
            }

            _imageView.SetImageBitmap(droidBitmapBrokerLogo.Bitmap);
        }
    }
}
