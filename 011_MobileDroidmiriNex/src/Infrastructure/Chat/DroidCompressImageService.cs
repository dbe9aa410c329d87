/*
 * Recompresses image bytes to JPEG on the thread-pool scheduler. The bytes are decoded, scaled
 * either by a ratio or to fit a target edge, re-encoded at the requested quality, and returned as
 * a new array. A null result means the input could not be decoded or scaled. Each native bitmap is
 * recycled as soon as it is no longer needed, which limits the memory held during the work.
 */
using System.Threading.Tasks;
using Android.Graphics;
using Core.Framework.Extension.Tasks;
using Common.Domain.Chat.Attachments;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class DroidCompressImageService : ICompressImageService
    {
        private readonly ITaskFactory _taskFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        public DroidCompressImageService(ITaskFactory taskFactory, ITaskSchedulersProvider taskSchedulersProvider)
        {
            _taskFactory = taskFactory;
            _taskSchedulersProvider = taskSchedulersProvider;
        }

        public Task<byte[]?> CompressAsync(byte[] content, CompressImageOptions compressOptions)
        {
            // default passes no cancellation token, so started work cannot be cancelled through
            // one.
            return _taskFactory.StartNew(() => CompressInternal(content, compressOptions),
                default, 
                _taskSchedulersProvider.ThreadPool);
        }

        static byte[]? CompressInternal(byte[] content, CompressImageOptions compressOptions)
        {
            using var optionLoad = new BitmapFactory.Options { InPurgeable = true };
            using var originalImage = BitmapFactory.DecodeByteArray(content, 0, content.Length, optionLoad);
            if (originalImage is null)
            {
                return null;
            }

            (float width, float height) = CalculateScaledDimensions(originalImage, compressOptions);
            // The int casts truncate the float sizes, so a computed height of 819.2 becomes 819.
            using var resizedImage = Bitmap.CreateScaledBitmap(originalImage, (int) width, (int) height, true);

            // CreateScaledBitmap can return the source instance when the size is unchanged;
            // recycling it then would destroy the bitmap still to be compressed.
            if (!ReferenceEquals(resizedImage, originalImage))
            {
                originalImage.Recycle();
            }
            if (resizedImage is null)
            {
                return null;
            }

            using var ms = new System.IO.MemoryStream();
            resizedImage.Compress(Bitmap.CompressFormat.Jpeg, compressOptions.Quality, ms);
            resizedImage.Recycle();

            return ms.ToArray();
        }

        static (float width, float height) CalculateScaledDimensions(Bitmap originalImage, CompressImageOptions compressOptions)
        {
            return compressOptions.ScaleType == ImageScaleType.Ratio 
	            ? CalculateScaledDimensionsForRatioMode(originalImage, compressOptions.Ratio) 
	            : CalculateScaledDimensionsForFixedSizeMode(originalImage, compressOptions.Width, compressOptions.Height);
        }

        /// <summary>
        /// Example: a 2000x1000 image with ratio 0.5 gives 1000x500.
        /// </summary>
        static (float width, float height) CalculateScaledDimensionsForRatioMode(Bitmap originalImage, float ratio)
        {
            float width = originalImage.Width * ratio;
            float height = originalImage.Height * ratio;

            return (width, height);
        }

        /// <summary>
        /// Sets the longer edge to its limit and scales the other edge by the same factor; a square
        /// image takes the width branch. Example: 4000x3000 with limits 1024x1024 gives a ratio of
        /// 4000/1024 = 3.90625, so the height is 3000/3.90625 = 768. The limit applies to smaller
        /// images too, so 500x400 becomes 1024x819.
        /// </summary>
        static (float width, float height) CalculateScaledDimensionsForFixedSizeMode(Bitmap originalImage, int maxWidth, int maxHeight)
        {
            int originalImageWidth = originalImage.Width;
            int originalImageHeight = originalImage.Height;

            float width, height;
            if (originalImageHeight > originalImageWidth)
            {
                height = maxHeight;
                var ratio = (float) originalImageHeight / maxHeight;
                width = originalImageWidth / ratio;
            }
            else
            {
                width = maxWidth;
                var ratio = (float) originalImageWidth / maxWidth;
                height = originalImageHeight / ratio;
            }
            
            return (width, height);
        }
    }
}
