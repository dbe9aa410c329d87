/*
 * The header row of the market depth list. It only fills four column captions with localized text,
 * and it binds nothing from its view model. The captions are written when the base class calls
 * Localize, and each view is looked up again through FindViewById every time its property is read.
 */
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth
{
    public class MarketDepthHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IMarketDepthItemViewModel>
    {
        public MarketDepthHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The bid and ask volume columns share the same Volume string, and the two price
            // columns use the Bid and Ask strings. The base Localize runs first, before these four
            // captions are set.
            BidVolumeHeader.Text   = MobileStrings.Volume;
            BidPriceHeader.Text    = MobileStrings.Bid;
            AskPriceHeader.Text    = MobileStrings.Ask;
            AskVolumeHeader.Text   = MobileStrings.Volume;
        }

        private TextView BidVolumeHeader => FindViewById<TextView>(Resource.Id.MarketHeaderBidDepthVolume);
        private TextView BidPriceHeader  => FindViewById<TextView>(Resource.Id.MarketHeaderBidDepthPrice);
        private TextView AskPriceHeader  => FindViewById<TextView>(Resource.Id.MarketHeaderAskDepthPrice);
        private TextView AskVolumeHeader => FindViewById<TextView>(Resource.Id.MarketHeaderAskDepthVolume);
    }
}
