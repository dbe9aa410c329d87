using System.Resources;

namespace Mobile.Images
{
    /// <summary>
    /// The common images by resource name (ImageResources.resx); an image is stored as its file's bytes.
    /// </summary>
    public static class ImageResources
    {
        public static ResourceManager ResourceManager { get; } = new ResourceManager("Mobile.Images.ImageResources", typeof(ImageResources).Assembly);
    }
}
