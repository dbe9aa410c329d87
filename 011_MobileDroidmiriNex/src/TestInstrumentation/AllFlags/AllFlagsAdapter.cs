/*
 * Fills a RecyclerView with one flag image for each country code from CountryFlags. It creates a
 * fixed-size image view for each cell and lets FlagViewHolder set the picture.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
namespace Mobile.Droid.miriNex.TestInstrumentation.AllFlags;
public class AllFlagsAdapter : RecyclerView.Adapter
{
    private readonly string[] _countryCodes;

    public AllFlagsAdapter()
    {
        // The codes are fetched once, and the item count and every bound position index into this
        // same array.
        _countryCodes = CountryFlags.GetAllCountryCodes();
    }

    public override int ItemCount => _countryCodes.Length;

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        string countryCode = _countryCodes[position];
        var flagViewHolder = holder.CastTo<FlagViewHolder>();
        flagViewHolder.Bind(countryCode);
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        // Each cell is 60x40 dp with 2 dp of padding on every side, converted to pixels for the
        // current screen density.
        var imageView = new ImageView(parent.Context)
        {
            LayoutParameters = new ViewGroup.LayoutParams(60.DpToPx(), 40.DpToPx())
        };
        imageView.SetPadding(2.DpToPx(), 2.DpToPx(), 2.DpToPx(), 2.DpToPx());

        var viewHolder = new FlagViewHolder(imageView);
        return viewHolder;
    }
}
