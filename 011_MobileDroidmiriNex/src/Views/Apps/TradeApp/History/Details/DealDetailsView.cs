/*
 * Shows the details of one deal in a full-screen fragment. While the view model reports loading, a
 * progress bar stands in for the scrollable content. After loading, each card in the layout
 * receives its own child view model as data context. The total and closing-deal cards are also
 * hidden whenever their child view model is null, so a deal without those parts shows neither
 * card.
 */
using AndroidX.Core.Widget;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Info;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Price;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.ResultsAndFees;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Symbol;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Time;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Total;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Volume;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details
{
    /// <summary>
    /// The generic argument ties the fragment to DealDetailsViewModel, which is the source type for
    /// every binding expression in CreateBindings.
    /// </summary>
    public class DealDetailsView : BaseFullScreenFragment<DealDetailsViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_deal_details;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<DealDetailsViewModel>, DealDetailsViewModel> bindingSet)
        {
            // The base call comes first so the bindings it adds stay in the set before the card
            // bindings are appended.
            base.CreateBindings(view, bindingSet);

            // IsLoading drives two opposite bindings: the progress bar follows the flag directly
            // and the scroll view follows it inverted, so the spinner and the content swap as
            // loading starts and ends.
            bindingSet
                .BindVisibility(ProgressBar, vm => vm.IsLoading)
                .BindInvertedVisibility(ScrollView, model => model.IsLoading)
                .BindDataContext(SymbolCardView, model => model.SymbolCardViewModel)
                .BindDataContext(VolumeCardView, model => model.VolumeCardViewModel)
                .BindDataContext(PriceCardView, model => model.PriceCardViewModel)
                .BindDataContext(TimeCardView, model => model.TimeCardViewModel)
                .BindDataContext(ResultsAndFeesCardView, model => model.ResultsAndFeeCardViewModel)
                .BindDataContext(InfoCardView, model => model.InfoCardViewModel)
                .BindDataContext(TotalCardView, model => model.TotalCardViewModel)
                .BindVisibility(TotalCardView, model => model.TotalCardViewModel, converter: NullToGoneNotNullToVisibleConverter.Instance)
                .BindVisibility(ClosingDealCardView, model => model.ClosingDealCardViewModel, converter: NullToGoneNotNullToVisibleConverter.Instance)
                .BindDataContext(ClosingDealCardView, model => model.ClosingDealCardViewModel);
        }

        #region Finding views

        /// <summary>
        /// Each property calls FindViewById on every access rather than caching the view, and its
        /// id has to match one in the view_deal_details layout.
        /// </summary>
        private View ProgressBar => FindViewById<View>(Resource.Id.progress_bar);

        private NestedScrollView ScrollView => FindViewById<NestedScrollView>(Resource.Id.scroll_view);

        private DealDetailsSymbolCardView SymbolCardView => FindViewById<DealDetailsSymbolCardView>(Resource.Id.card_symbol);

        private DealDetailsVolumeCardView VolumeCardView => FindViewById<DealDetailsVolumeCardView>(Resource.Id.card_volume);

        private DealDetailsPriceCardView PriceCardView => FindViewById<DealDetailsPriceCardView>(Resource.Id.card_price);

        private DealDetailsTimeCardView TimeCardView => FindViewById<DealDetailsTimeCardView>(Resource.Id.card_time);

        private DealDetailsResultsAndFeesCardView ResultsAndFeesCardView => FindViewById<DealDetailsResultsAndFeesCardView>(Resource.Id.card_result_and_fees);

        private DealDetailsInfoCardView InfoCardView => FindViewById<DealDetailsInfoCardView>(Resource.Id.card_info);

        private DealDetailsTotalCardView TotalCardView => FindViewById<DealDetailsTotalCardView>(Resource.Id.card_total);

        private DealDetailsClosingDealMapCardView ClosingDealCardView => FindViewById<DealDetailsClosingDealMapCardView>(Resource.Id.card_closing_deal);

        #endregion
    }
}
