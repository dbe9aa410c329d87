/*
 * Compound view for one parameter tile on the shared-deal picture. It holds an icon and title,
 * value and description text views, inflated from its own layout and looked up by id.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing
{
    [global::Android.Runtime.Register("mirinex.SharedDealOneParameterWithIconView")]
    public sealed class SharedDealOneParameterWithIconView : FrameLayout
    {
        public SharedDealOneParameterWithIconView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
            // With attachToRoot set to true, the inflated views are added under this FrameLayout,
            // so the id lookups below search them.
            LayoutInflater.From(context)?.Inflate(LayoutId, this, true);
        }

        private static int LayoutId => Resource.Layout.x_sharedDealViewParameterWithIcon;

        /// <summary>
        /// Each property runs FindViewById on every access instead of caching the result.
        /// </summary>
        public ImageView IconImageView => FindViewById<ImageView>(Resource.Id.dealParameterWithIconIcon);

        public TextView TitleLabel => FindViewById<TextView>(Resource.Id.dealParameterWithIconTopText);

        public TextView ValueLabel => FindViewById<TextView>(Resource.Id.dealParameterWithIconMiddleText);

        public TextView DescriptionLabel => FindViewById<TextView>(Resource.Id.dealParameterWithIconBottomText);
    }
}
