/*
 * Builds the Android form tab for a pending stop order by wiring one layout's controls to a
 * NewStopPendingOrderTabWrapperViewModel. It overrides the base fragment's LayoutId,
 * CreateBindings and Localize hooks, and adds the symbol picker, entry price, expiry, take-profit,
 * stop-loss, size, comment and quote displays. Child controls receive whole child view models as
 * data contexts, while the sell and buy buttons share the view model's TradeSide to show which
 * side is chosen. Every control property looks its view up again on each read, so these lookups
 * depend on the fragment's root view already existing.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using Common.Domain.Application;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    public class NewStopPendingOrderView : NewOrderTabFragmentBase<NewStopPendingOrderTabWrapperViewModel>
    {
        protected override int LayoutId => Resource.Layout.NewStopPendingOrderView;
        /// <summary>
        /// Each of these properties calls FindViewById on every read instead of caching the result,
        /// and gets null when the id is missing from the inflated layout.
        /// </summary>
        private SymbolStopLossControl StopLossControl => View.FindViewById<SymbolStopLossControl>(Resource.Id.StopLossControl);
        private SymbolTakeProfitControl TakeProfitControl => View.FindViewById<SymbolTakeProfitControl>(Resource.Id.TakeProfitControl);
        private PendingOrderExpiryControl PendingOrderExpiryControl => View.FindViewById<PendingOrderExpiryControl>(Resource.Id.PendingOrderExpiryControlControl);
        private EntryPriceControl EntryPriceControl => View.FindViewById<EntryPriceControl>(Resource.Id.EntryPriceControl);
        /// <summary>
        /// Unlike its neighbours, this lookup goes through the fragment itself rather than through
        /// View.
        /// </summary>
        private ComboBox SymbolSelector => this.FindViewById<ComboBox>(Resource.Id.SymbolSelector);
        private SellSelectableButton SellButton => View.FindViewById<SellSelectableButton>(Resource.Id.SellButton);
        private BuySelectableButton BuyButton => View.FindViewById<BuySelectableButton>(Resource.Id.BuyButton);
        private DecoratedEditText CommentEditText => View.FindViewById<DecoratedEditText>(Resource.Id.CommentEditText);
        private SizeWithExpectedMarginControl SizeWithExpectedMarginControl => View.FindViewById<SizeWithExpectedMarginControl>(Resource.Id.SizeWithExpectedMarginControl);
        private TextView ChangeHighLowTextView => View.FindViewById<TextView>(Resource.Id.ChangeHighLowTextView);
        private TextView BidAskTextView => View.FindViewById<TextView>(Resource.Id.BidAskTextView);
        private TextView SymbolSelectorHeaderTextView => View.FindViewById<TextView>(Resource.Id.SymbolSelectorHeaderTextView);
        /// <summary>
        /// Supplies the base class's PlaceOrderButton from this layout's ConstraintLayout.
        /// </summary>
        protected override ConstraintLayout PlaceOrderButton => View.FindViewById<ConstraintLayout>(Resource.Id.PlaceOrderButton);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<NewStopPendingOrderTabWrapperViewModel>, NewStopPendingOrderTabWrapperViewModel> bindingSet)
        {
            // The base bindings are created first, and this tab's bindings are then added to the
            // same set.
            base.CreateBindings(view, bindingSet);

            // The item view creators are attached before the combo box binding, so the adapter
            // already has them when the bound Symbols list and SelectedSymbol arrive.
            SetSymbolSelectorAdapterItemViewCreator();

            bindingSet.BindComboBox(SymbolSelector, vm => vm.SymbolSelectorViewModel.Symbols, vm => vm.SymbolSelectorViewModel.SelectedSymbol);
            // These controls bind to a whole child view model as their data context rather than to
            // single properties.
            bindingSet.BindDataContext(EntryPriceControl, vm => vm.EntryPriceViewModel);
            bindingSet.BindDataContext(PendingOrderExpiryControl, vm => vm.ExpiryViewModel);
            bindingSet.BindDataContext(TakeProfitControl, vm => vm.TakeProfitViewModel);
            bindingSet.BindDataContext(StopLossControl, vm => vm.StopLossViewModel);
            // The sell button gets its quote and Enabled bindings; the buy button gets its quote.
            bindingSet.BindProperty(SellButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Bid, bindMode: Core.Binding.Bindings.BindingMode.OneWay);
            bindingSet.BindProperty(SellButton, btn => btn.Enabled, vm => vm.IsSellEnabled, bindMode: Core.Binding.Bindings.BindingMode.OneWay);
            // One TradeSide value drives both buttons through mirrored converters: Sell selects
            // the sell button and deselects the buy button, and Buy does the reverse.
            bindingSet.BindIsSelected(SellButton, vm => vm.TradeSide, Mobile.ViewModels.Converters.TradeSideSellToTrueBuyToFalseConverter.Instance);
            // The buy button shows the ask, mirroring the sell button's bid.
            bindingSet.BindProperty(BuyButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Ask, bindMode: Core.Binding.Bindings.BindingMode.OneWay);
            bindingSet.BindIsSelected(BuyButton, vm => vm.TradeSide, Mobile.ViewModels.Converters.TradeSideBuyToTrueSellToFalseConverter.Instance);
            // This binding has no explicit mode, unlike the one-way quote and description bindings
            // around it.
            bindingSet.BindProperty(CommentEditText, v => v.Text, vm => vm.Comment);
            bindingSet.BindText(BidAskTextView, vm => vm.SymbolQuotesViewModel.BidAskDescription, bindMode: Core.Binding.Bindings.BindingMode.OneWay);
            bindingSet.BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value, bindMode: Core.Binding.Bindings.BindingMode.OneWay);
            bindingSet.BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The header label comes from a broker-specific provider resolved at call time, while
            // the comment hint uses the shared MobileStrings resource.
            SymbolSelectorHeaderTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
            CommentEditText.Hint = MobileStrings.Comment;
        }
        
        private void SetSymbolSelectorAdapterItemViewCreator()
        {
            // The null-forgiving operator assumes the combo box already has an adapter. The same
            // SymbolSelectorItemView factory renders both the dropdown rows and the selected item,
            // and each setter returns the adapter so the calls chain.
            SymbolSelector.Adapter!
                          .SetDropdownItemViewCreator(SymbolSelectorItemView.CreateAndInitialize)
                          .SetSelectedItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);
        }
    }
}
