/*
 * Footer row at the bottom of the watchlist combo box drop-down, typed against the header view
 * model and created through CreateAndInitialize like the drop-down rows. It declares no bindings
 * of its own and only sets its label to the localized create-watchlist string.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    public class WatchlistSelectorFooterView : BaseListItemView<WatchlistSelectorFooterView, IWatchlistHeaderViewModel>
    {
        private WatchlistSelectorFooterView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        public static WatchlistSelectorFooterView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            WatchlistSelectorFooterView view = new(layoutInflaterHolder, dataContext, parent, templateId);
            view.Initialize();
            return view;
        }

        protected override void Localize()
        {
            // Base localization runs first; then the footer text view is cast to TextView and
            // given the MobileStrings value.
            base.Localize();

            ((TextView)Content.FindViewById(Resource.Id.watchlist_selector_footer_text_view)).Text = MobileStrings.CreateWatchlist;
        }
    }
}
