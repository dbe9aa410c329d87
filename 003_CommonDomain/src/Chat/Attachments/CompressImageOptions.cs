/*
 * Settings for image compression, in one of two modes. The fixed-size constructor sets width and
 * height and fixes Ratio at 1.0. The ratio constructor sets Ratio and leaves Width and Height at
 * 0. ScaleType records which constructor was used, so consumers can tell which fields apply.
 * PreviewImageOptions is quality 75 at 48 by 48.
 */
namespace Common.Domain.Chat.Attachments
{
    public readonly struct CompressImageOptions
    {
        public static readonly CompressImageOptions PreviewImageOptions = new CompressImageOptions(75,48,48); 

        public CompressImageOptions(int quality, int width, int height)
        {
            Quality = quality;
            ScaleType = ImageScaleType.FixedSize;
            Width = width;
            Height = height;
            Ratio = 1.0f;
        }

        public CompressImageOptions(int quality, float ratio)
        {
            Quality = quality;
            ScaleType = ImageScaleType.Ratio;
            Height = 0;
            Width = 0;
            Ratio = ratio;
        }

        public int Quality { get; }
        public ImageScaleType ScaleType { get; }
        public int Height { get; }
        public int Width { get; }
        public float Ratio { get; }
    }
}
