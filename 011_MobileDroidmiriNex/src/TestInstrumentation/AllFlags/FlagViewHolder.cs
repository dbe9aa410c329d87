/*
 * Holds one image view per RecyclerView cell. Each Bind replaces its picture with the flag
 * resource that the converter maps the country code to.
 */
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
namespace Mobile.Droid.miriNex.TestInstrumentation.AllFlags;
public class FlagViewHolder : RecyclerView.ViewHolder
{
    private readonly ImageView _imageView;

    public FlagViewHolder(ImageView imageView) : base(imageView)
    {
        _imageView = imageView;
    }

    public void Bind(string countryCode)
    {
        int flagImageId = CountryCodeToFlagImageIdConverter.Convert(countryCode).NotNull();
        _imageView.SetImageResource(flagImageId);
    }
}
