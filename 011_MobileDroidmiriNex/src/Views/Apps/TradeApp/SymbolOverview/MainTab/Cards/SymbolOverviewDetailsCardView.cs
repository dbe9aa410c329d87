/*
 * Shows a symbol's description, a list of property blocks and an optional inverted rate with bid
 * and ask prices. CreateBindings first gives the property blocks recycler its row holder. It then
 * binds the recycler and the inverted rate views to the view model, coloring the bid and ask text
 * by their trend direction. Localize fills the fixed title labels separately from the bindings.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Register("ctrader.SymbolOverviewDetailsCardView")]
    public sealed class SymbolOverviewDetailsCardView : BindableView<SymbolOverviewDetailsCardView, ISymbolOverviewDetailsCardViewModel>
    {
        /// <summary>
        /// Used when the card is created from code; it passes null attributes to the base.
        /// </summary>
        public SymbolOverviewDetailsCardView(Context context) : base(context, null) {}
        public SymbolOverviewDetailsCardView(Context context, IAttributeSet attrs) : base(context, attrs) {}
        
        protected override int LayoutId => Resource.Layout.symbol_overview_details_card_view;
        
        protected override void CreateBindings(BindingDescriptionSet<SymbolOverviewDetailsCardView, ISymbolOverviewDetailsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The holder creator is set before the items source is bound, so every row built from
            // PropertiesBlock uses SymbolInfoPropertyItemViewHolder.
            SymbolInfoPropertyBlocksRecyclerView.SetViewHolderCreator((itemView, context) =>
                new SymbolInfoPropertyItemViewHolder(itemView, context));
            
            // The whole inverted rate block is shown or hidden by IsInvertedRateVisible. The bid
            // and ask bindings read the Value of each property, and each color converter is given
            // the TextView it colors.
            bindingSet.BindItemsSource(SymbolInfoPropertyBlocksRecyclerView, model => model.PropertiesBlock)
                .BindVisibility(InvertedRateView, vm => vm.IsInvertedRateVisible)
                .BindText(BidTextView, vm => vm.InvertedRate.Bid.Value)
                .BindTextColor(BidTextView, vm => vm.InvertedRate.BidTrendDirection.Value, new TrendDirectionToColorConverter(BidTextView))
                .BindText(AskTextView, vm => vm.InvertedRate.Ask.Value)
                .BindText(SymbolNameTextView, vm => vm.SymbolDescription)
                .BindTextColor(AskTextView, vm => vm.InvertedRate.AskTrendDirection.Value, new TrendDirectionToColorConverter(AskTextView));
        }

        protected override void Localize()
        {
            base.Localize();
            
            // These titles are fixed localized strings, so they are set here rather than bound.
            InvertedRateTitleTextView.Text = LocalizedStrings.MobileStrings.SymbolQuickInfo_InvertedRate;
            InvertedBidTitleTextView.Text = LocalizedStrings.MobileStrings.Bid;
            InvertedAskTitleTextView.Text = LocalizedStrings.MobileStrings.Ask;
        }

        /// <summary>
        /// Each view property calls FindViewById on every access instead of caching the result, so
        /// it only works once the layout is inflated.
        /// </summary>
        private TextView InvertedRateTitleTextView => FindViewById<TextView>(Resource.Id.invertedQuote_label);
        private TextView InvertedBidTitleTextView => FindViewById<TextView>(Resource.Id.invertedQuote_bid_label);
        private TextView InvertedAskTitleTextView => FindViewById<TextView>(Resource.Id.invertedQuote_ask_label);
        private ConstraintLayout InvertedRateView => FindViewById<ConstraintLayout>(Resource.Id.invertedQuote_view);
        private TextView AskTextView => FindViewById<TextView>(Resource.Id.text_view_ask);
        private TextView BidTextView => FindViewById<TextView>(Resource.Id.text_view_bid);
        private DecoratedRecyclerView SymbolInfoPropertyBlocksRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.symbol_info_property_blocks_recycler_view);
        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.text_view_symbol_name);
    }
}
