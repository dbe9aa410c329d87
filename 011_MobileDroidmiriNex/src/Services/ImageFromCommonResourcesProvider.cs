/*
 * Loads a named image from the shared image resources and decodes its bytes into an Android bitmap
 * wrapped as a broker logo. An unknown resource name returns null.
 */
using Android.Graphics;
using Common.Domain.Broker;
using Mobile.Images;
using Mobile.Infrastructure.Broker;
namespace Mobile.Droid.miriNex.Services;
public class ImageFromCommonResourcesProvider : IImageFromCommonResourcesProvider
{
    public IBrokerLogo? Get(string resourceName)
    {
        object? resourceObject = ImageResources.ResourceManager.GetObject(resourceName);
        if (resourceObject is null) return null;

        byte[] bitmapBytes = (byte[])resourceObject;
        var bitmap = BitmapFactory.DecodeByteArray(bitmapBytes, 0, bitmapBytes.Length);

        var brokerLogoSmallImage = new DroidBitmapBrokerLogo(bitmap);
        return brokerLogoSmallImage;
    }
}
