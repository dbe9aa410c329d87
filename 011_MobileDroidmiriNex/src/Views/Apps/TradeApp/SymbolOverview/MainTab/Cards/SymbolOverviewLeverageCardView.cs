/*
 * Shows a symbol's leverage tiers as a table with a header row and one row per tier. The card
 * gives its recycler two holders. The header holder writes the localized Volume and Leverage
 * column titles, and the item holder binds each tier's Volume and Leverage into the two columns.
 * The recycler is then bound to the view model's Tiers.
 */
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Register("ctrader.SymbolOverviewLeverageCardView")]
    public sealed class SymbolOverviewLeverageCardView : BindableView<SymbolOverviewLeverageCardView, ISymbolOverviewLeverageCardViewModel>
    {
        public SymbolOverviewLeverageCardView(Context context) : base(context, null) {}
        public SymbolOverviewLeverageCardView(Context context, IAttributeSet attrs) : base(context, attrs) {}

        protected override int LayoutId => Resource.Layout.symbol_overview_leverage_card_view;

        protected override void CreateBindings(BindingDescriptionSet<SymbolOverviewLeverageCardView, ISymbolOverviewLeverageCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // Both creators are registered before Tiers is bound, so the header and each tier row
            // are built with the holders defined below.
            SymbolInfoLeveragesRecyclerView
                .SetHeaderViewHolderCreator((itemView, context) => new SymbolInfoLeverageHeaderViewHolderCreator(itemView, context))
                .SetViewHolderCreator((itemView, context) => new SymbolInfoLeverageItemViewHolderCreator(itemView, context));
            
            // Each element of Tiers becomes one row handled by
            // SymbolInfoLeverageItemViewHolderCreator.
            bindingSet.BindItemsSource(SymbolInfoLeveragesRecyclerView, model => model.Tiers);
        }

        protected override void Localize()
        {
            base.Localize();
            // The card title is a fixed localized string, so it is set here rather than bound.
            CardTitleTextView.Text = LocalizedStrings.MobileStrings.Leverage;
        }

        private TextView CardTitleTextView => FindViewById<TextView>(Resource.Id.cardTitleTextView);
        private DecoratedRecyclerView SymbolInfoLeveragesRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.symbol_info_leverages_recycler_view);
    }

    /// <summary>
    /// Header row holder typed to INotifyPropertyChanged; it binds nothing and only writes the
    /// column titles in Localize.
    /// </summary>
    public class SymbolInfoLeverageHeaderViewHolderCreator: BaseRecyclerViewHolder<INotifyPropertyChanged>
    {
        public SymbolInfoLeverageHeaderViewHolderCreator(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) {}

        protected override void Localize(View view)
        {
            base.Localize(view);
            
            // The header titles name the same two fields that the item holder binds, Volume and
            // Leverage.
            TitleColumnHeaderTextView.Text = LocalizedStrings.MobileStrings.Volume;
            ValueColumnHeaderTextView.Text = LocalizedStrings.MobileStrings.Leverage;
        }
        
        private TextView TitleColumnHeaderTextView => this.FindViewById<TextView>(Resource.Id.title_column_header_text_view);
        private TextView ValueColumnHeaderTextView => this.FindViewById<TextView>(Resource.Id.value_column_header_text_view);
    }

    /// <summary>
    /// Row holder for one ISymbolDynamicLeverageTierViewModel; its views are looked up in the row
    /// view passed to CreateBindings, not in the card.
    /// </summary>
    public class SymbolInfoLeverageItemViewHolderCreator: BaseRecyclerViewHolder<ISymbolDynamicLeverageTierViewModel>
    {
        public SymbolInfoLeverageItemViewHolderCreator(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) {}

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ISymbolDynamicLeverageTierViewModel>, ISymbolDynamicLeverageTierViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // Volume fills column_text_view and Leverage fills value_details_text_view in each
            // tier row.
            bindingSet
                .BindText(view.FindViewById<TextView>(Resource.Id.column_text_view), model => model.Volume)
                .BindText(view.FindViewById<TextView>(Resource.Id.value_details_text_view), model => model.Leverage);
        }
    }
}
