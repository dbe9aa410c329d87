/*
 * Full-screen page for one copied deal's details. It shows a progress bar while the page view
 * model reports loading, and a scrolling column of six cards otherwise. Each card is a view type
 * from the trade history details screen and gets its own child view model from the page view model
 * as data context. The cards therefore do their own binding, and this page only hands them their
 * contexts. All views are found through FindViewById on each access rather than stored.
 */
using Android.OS;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Info;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Price;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.ResultsAndFees;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Symbol;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Time;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Volume;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails;
using Mobile.ViewModels.DealDetails.Info;
using Mobile.ViewModels.DealDetails.Price;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Mobile.ViewModels.DealDetails.Symbol;
using Mobile.ViewModels.DealDetails.Time;
using Mobile.ViewModels.DealDetails.Volume;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.DealsHistory.Details
{
    public class CopyDealDetailsView : BaseFullScreenFragment<ICopyDealDetailsPageViewModel>
    {
        private View ProgressBar => FindViewById<View>(Resource.Id.progress_bar);
        private AndroidX.Core.Widget.NestedScrollView ScrollView => FindViewById<AndroidX.Core.Widget.NestedScrollView>(Resource.Id.scroll_view);
        private DealDetailsSymbolCardView SymbolCardView => FindViewById<DealDetailsSymbolCardView>(Resource.Id.symbol_card_view);
        private DealDetailsVolumeCardView VolumeCardView => FindViewById<DealDetailsVolumeCardView>(Resource.Id.volume_card_view);
        private DealDetailsPriceCardView PriceCardView => FindViewById<DealDetailsPriceCardView>(Resource.Id.price_card_view);
        private DealDetailsTimeCardView TimeCardView => FindViewById<DealDetailsTimeCardView>(Resource.Id.time_card_view);
        private DealDetailsResultsAndFeesCardView ResultsAndFeesCardView => FindViewById<DealDetailsResultsAndFeesCardView>(Resource.Id.results_and_fees_card_view);
        private DealDetailsInfoCardView InfoCardView => FindViewById<DealDetailsInfoCardView>(Resource.Id.info_card_view);

        protected override int LayoutId => Resource.Layout.copy_deal_details_fragment_layout;

        /// <summary>
        /// Runs the base bindings first, then adds this page's, so each card's data context follows
        /// the matching child property of the page view model.
        /// </summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICopyDealDetailsPageViewModel>, ICopyDealDetailsPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // ProgressBar and ScrollView watch the same loading flag, one through a normal
            // visibility binding and one through an inverted one. While loading, the progress bar
            // shows and the content does not; after loading, the reverse holds.
            bindingSet
                .BindVisibility(ProgressBar, vm => vm.IsLoading)
                .BindInvertedVisibility(ScrollView, model => model.IsLoading)
                .BindDataContext(SymbolCardView, vm => vm.SymbolCardViewModel)
                .BindDataContext(VolumeCardView, vm => vm.VolumeCardViewModel)
                .BindDataContext(PriceCardView, vm => vm.PriceCardViewModel)
                .BindDataContext(TimeCardView, vm => vm.TimeCardViewModel)
                .BindDataContext(ResultsAndFeesCardView, vm => vm.ResultsAndFeeCardViewModel)
                .BindDataContext(InfoCardView, vm => vm.InfoCardViewModel);
        }
    }
}
