/*
 * Decodes a bound byte array into a bitmap and shows it in an image view. A null array sets the
 * system transparent color resource instead, which clears the image.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Widget;

namespace Mobile.Droid.miriNex.Bindings
{
    [Preserve(AllMembers = true)]
    public class ImageViewFromByteArrayBinding : MvxAndroidTargetBinding<ImageView, byte[]>
    {
        public ImageViewFromByteArrayBinding(ImageView imageView)
            : base(imageView)
        {
        }

        protected override void SetValueImpl(ImageView imageView, byte[] value)
        {
            if (value == null)
            {
                imageView.SetImageResource(global::Android.Resource.Color.Transparent);
                return;
            }

            var bytes = value;
            var options = new BitmapFactory.Options();
            // DecodeByteArray returns null for empty or undecodable bytes, and that null goes to
            // SetImageBitmap as it is.
            using (var bitmap = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length, options))
            {
                imageView.SetImageBitmap(bitmap);
            }
        }
    }
}
