/*
 * Shows a symbol's description, a recycler list of its property blocks and an optional
 * inverted-rate panel with bid and ask, bound to ISymbolOverviewDetailsCardViewModel.
 * CreateBindings registers the list's view holders before binding its items, then binds the
 * panel's visibility, the rate texts and their trend colours. Localize sets the panel's fixed
 * captions. Child views are looked up with FindViewById on every access.
 */
using Common.Domain.Symbols.Trend;
using Core.Binding.BindingContext;
using Core.Container;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Register("mirinex.SymbolInfoDetailsCardView")]
    public class SymbolInfoDetailsCardView
        : BindableView<SymbolInfoDetailsCardView, ISymbolOverviewDetailsCardViewModel>
    {
        public SymbolInfoDetailsCardView(Context context) 
            : base(context, null)
        {
        }

        public SymbolInfoDetailsCardView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.SymbolInfoDetailsCardView;

        protected override void CreateBindings(BindingDescriptionSet<SymbolInfoDetailsCardView, ISymbolOverviewDetailsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // Each item view of the list is wrapped in a SymbolInfoPropertyItemViewHolder; the
            // creator is registered ahead of the items binding below, so keep it in that order.
            SymbolInfoPropertyBlocksRecyclerView.SetViewHolderCreator((itemView, context) => 
                new SymbolInfoPropertyItemViewHolder(itemView, context));

            // PropertiesBlock supplies the list rows, each built with the holder creator
            // registered above.
            bindingSet.BindItemsSource(SymbolInfoPropertyBlocksRecyclerView, model => model.PropertiesBlock);

            // IsInvertedRateVisible shows or hides the whole panel; the bid and ask bindings below
            // stay active even while it is hidden.
            bindingSet.BindVisibility(InvertedRateView, vm => vm.IsInvertedRateVisible);
            
            // Binds the inner Value of InvertedRate.Bid, so the text follows changes of that
            // value, not just replacement of the rate object.
            bindingSet.BindText(BidTextView, vm => vm.InvertedRate.Bid.Value);   
            // Bid and ask text are coloured separately from their own trend direction, mapped to a
            // colour of the view's theme by TrendDirectionToColorConverter.
            bindingSet.BindTextColor(BidTextView, vm => vm.InvertedRate.BidTrendDirection.Value, new TrendDirectionToColorConverter(BidTextView));   
            
            bindingSet.BindText(AskTextView, vm => vm.InvertedRate.Ask.Value);   

            // The name view shows SymbolDescription rather than a symbol identifier.
            bindingSet.BindText(SymbolNameTextView, vm => vm.SymbolDescription);

            // The ask colour mirrors the bid colour binding, with its own converter instance
            // created for AskTextView.
            bindingSet.BindTextColor(AskTextView, vm => vm.InvertedRate.AskTrendDirection.Value, new TrendDirectionToColorConverter(AskTextView));   
        }

        protected override void Localize()
        {
            base.Localize();

            InvertedRateTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.SymbolQuickInfo_InvertedRate;
            InvertedBidTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.Bid;
            InvertedAskTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.Ask;
        }

        /// <summary>
        /// Each accessor repeats the FindViewById search and is only valid once the layout is
        /// inflated.
        /// </summary>
        private TextView InvertedRateTitleTextView => FindViewById<TextView>(Resource.Id.InvertedRateTitleTextView);
        private TextView InvertedBidTitleTextView => FindViewById<TextView>(Resource.Id.InvertedBidTitleTextView);
        private TextView InvertedAskTitleTextView => FindViewById<TextView>(Resource.Id.InvertedAskTitleTextView);
        private ConstraintLayout InvertedRateView => FindViewById<ConstraintLayout>(Resource.Id.InvertedRateView);
        private TextView AskTextView => FindViewById<TextView>(Resource.Id.AskTextView);
        private TextView BidTextView => FindViewById<TextView>(Resource.Id.BidTextView);
        private DecoratedRecyclerView SymbolInfoPropertyBlocksRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.SymbolInfoPropertyBlocksRecyclerView);
        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.SymbolNameTextView);
    }
}
