/*
 * Builds the Android screen for entering a stop-limit pending order. It supplies its layout id and
 * binds each widget to a sub-model of the wrapper view model: symbol choice, quotes, entry price,
 * expiry, stop loss, take profit, size with margin, comment and limit range. CreateBindings runs
 * the base bindings first, then sets up the symbol combo box's item view creators, and only then
 * binds that combo box to its symbol list. Localize fills the static labels from the shared mobile
 * strings and from a broker-specific string provider.
 */
using Android.OS;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Application;
using Common.Domain.Traders;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    public class NewStopLimitPendingOrderView : NewOrderTabFragmentBase<NewStopLimitPendingOrderTabWrapperViewModel>
    {
        protected override int LayoutId => Resource.Layout.NewStopLimitPendingOrderView;

        /// <summary>
        /// Each widget property calls FindViewById on every access instead of caching the result,
        /// so these properties only work once the fragment's View exists.
        /// </summary>
        private IncrementableNumericControl LimitRangeNumericControl => View.FindViewById<IncrementableNumericControl>(Resource.Id.LimitRangeStepperControl);

        private Apps.TradeApp.Orders.Controls.SizeWithExpectedMarginControl SizeWithExpectedMarginControl => View.FindViewById<Apps.TradeApp.Orders.Controls.SizeWithExpectedMarginControl>(Resource.Id.sizeControl);

        private DecoratedEditText CommentEditText => View.FindViewById<DecoratedEditText>(Resource.Id.etComment);

        private BuySelectableButton BuyButton => View.FindViewById<BuySelectableButton>(Resource.Id.BuyButton);

        private SellSelectableButton SellButton => View.FindViewById<SellSelectableButton>(Resource.Id.SellButton);

        private Views.Controls.Protections.SymbolStopLossControl StopLossControl => View.FindViewById<Views.Controls.Protections.SymbolStopLossControl>(Resource.Id.StopLossControl);

        private Views.Controls.Protections.SymbolTakeProfitControl TakeProfitControl => View.FindViewById<Views.Controls.Protections.SymbolTakeProfitControl>(Resource.Id.TakeProfitControl);

        private Views.Controls.Protections.PendingOrderExpiryControl PendingOrderExpiryControl => View.FindViewById<Views.Controls.Protections.PendingOrderExpiryControl>(Resource.Id.PendingOrderExpiryControl);

        private EntryPriceControl EntryPriceControl => View.FindViewById<EntryPriceControl>(Resource.Id.EntryPriceControl);

        /// <summary>
        /// Unlike the other lookups, this one calls the fragment's own FindViewById rather than
        /// View.FindViewById.
        /// </summary>
        private Views.Controls.ComboBoxes.ComboBox SymbolSelector => FindViewById<Views.Controls.ComboBoxes.ComboBox>(Resource.Id.SymbolSelector);

        private Android.Widget.TextView ChangeHighLowTextView => View.FindViewById<Android.Widget.TextView>(Resource.Id.ChangeOpenedHighLowTextView);

        private Android.Widget.TextView BidAskTextView => View.FindViewById<Android.Widget.TextView>(Resource.Id.BidAskTextView);

        private Android.Widget.TextView LimitRangePipsTextView => View.FindViewById<Android.Widget.TextView>(Resource.Id.LimitRangePipsTextView);

        private Android.Widget.TextView LimitRangeTitleTextView => View.FindViewById<Android.Widget.TextView>(Resource.Id.LimitRangeTitleTextView);

        private Android.Widget.TextView SymbolSelectorHeaderTextView => View.FindViewById<Android.Widget.TextView>(Resource.Id.SymbolSelectorHeaderTextView);

        /// <summary>
        /// Overriding this property gives the base class the place-order button from this
        /// particular layout.
        /// </summary>
        protected override ConstraintLayout PlaceOrderButton => View.FindViewById<ConstraintLayout>(Resource.Id.PlaceOrderButton);

        protected override void CreateBindings(Android.Views.View view, BindingDescriptionSet<BaseFragment<NewStopLimitPendingOrderTabWrapperViewModel>,
            NewStopLimitPendingOrderTabWrapperViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // This runs before BindComboBox, so the adapter already has its item view creators
            // when the bound symbols are set.
            SetSymbolSelectorAdapterItemViewCreator();

            bindingSet.BindComboBox(SymbolSelector, vm => vm.SymbolSelectorViewModel.Symbols, vm => vm.SymbolSelectorViewModel.SelectedSymbol);

            // Each BindDataContext call gives a composite control its own sub-view-model, and that
            // control then binds its inner fields itself.
            bindingSet.BindDataContext(EntryPriceControl, vm => vm.EntryPriceViewModel);

            bindingSet.BindDataContext(PendingOrderExpiryControl, vm => vm.ExpiryViewModel);

            bindingSet.BindDataContext(TakeProfitControl, vm => vm.TakeProfitViewModel);

            bindingSet.BindDataContext(StopLossControl, vm => vm.StopLossViewModel);

            // The Sell button shows the bid and the Buy button shows the ask, the quote each side
            // would trade at.
            bindingSet.BindProperty(SellButton, btn => btn.Quote,
                vm => vm.SymbolQuotesViewModel.Bid);

            bindingSet.BindProperty(SellButton, btn => btn.Enabled,
                vm => vm.IsSellEnabled);

            // Both buttons bind the single TradeSide value through mirrored converters, so Sell is
            // selected for a Sell side and Buy is selected for a Buy side.
            bindingSet.BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance);

            bindingSet.BindProperty(BuyButton, btn => btn.Quote,
                vm => vm.SymbolQuotesViewModel.Ask);

            bindingSet.BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance);

            bindingSet.BindProperty(CommentEditText, v => v.Text, vm => vm.Comment);

            bindingSet.BindText(BidAskTextView, vm => vm.SymbolQuotesViewModel.BidAskDescription);

            bindingSet.BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value);

            bindingSet.BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel);

            // The stepper binds to Content.LimitRange, and its error text comes from the
            // "LimitRange" entry of Content.Errors; that string key is the only link between the
            // shown error and that entry.
            bindingSet.BindWithValidation(LimitRangeNumericControl, vm => vm.Content.LimitRange, vm => vm.Content.Errors["LimitRange"]);
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            // The symbol header and the pips unit are resolved from the root container on each
            // call. The comment hint and the limit-range title come from the shared MobileStrings.
            SymbolSelectorHeaderTextView.Text = RootResolver.Instance.Resolve<Mobile.ViewModels.Localization.IBrokerSpecificStringsProvider>().Symbol;
            CommentEditText.Hint = LocalizedStrings.MobileStrings.Comment;
            LimitRangeTitleTextView.Text = LocalizedStrings.MobileStrings.LimitRange;
            LimitRangePipsTextView.Text = RootResolver.Instance.Resolve<Mobile.ViewModels.Localization.IBrokerSpecificStringsProvider>().PipsInPlural;
        }

        /// <summary>
        /// Dropdown rows and the collapsed selected item use the same SymbolSelectorItemView
        /// factory, so both look the same. The setters chain, each returning the adapter.
        /// </summary>
        private void SetSymbolSelectorAdapterItemViewCreator()
        {
            SymbolSelector.Adapter
                .SetDropdownItemViewCreator(Views.Controls.SymbolSelectorItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(Views.Controls.SymbolSelectorItemView.CreateAndInitialize);
        }
    }
}
