/*
 * Compound view for one deal parameter. It inflates its own layout into itself and exposes the
 * icon and the top, middle and bottom text views by resource id, for callers to fill.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing
{
    [global::Android.Runtime.Register("mirinex.DealDetailsOneParameterWithIconView")]
    public sealed class DealDetailsOneParameterWithIconView : FrameLayout
    {
        public DealDetailsOneParameterWithIconView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
            // With attachToRoot set to true, the layout's views become children of this
            // FrameLayout, which is what lets the properties below find them. If no inflater is
            // returned, nothing is inflated and each lookup yields null.
            LayoutInflater.From(context)?.Inflate(LayoutId, this, true);
        }

        private static int LayoutId => Resource.Layout.x_viewDealParameterWithIcon;

        public ImageView IconImageView => FindViewById<ImageView>(Resource.Id.dealParameterThreeParameterWithIconIcon);

        public TextView CurrencyLabel => FindViewById<TextView>(Resource.Id.dealParameterThreeParameterWithIconTopText);

        public TextView ValueLabel => FindViewById<TextView>(Resource.Id.dealParameterThreeParameterWithIconMiddleText);

        public TextView DescriptionLabel => FindViewById<TextView>(Resource.Id.dealParameterThreeParameterWithIconTextBottomText);
    }
}
