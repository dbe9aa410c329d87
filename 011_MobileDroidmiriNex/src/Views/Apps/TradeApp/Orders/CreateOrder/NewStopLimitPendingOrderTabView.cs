/*
 * Shows a tab for entering a stop-limit pending order and binds its controls to the view model.
 * That covers the symbol, entry price, expiry, take profit, stop loss, size with margin, comment,
 * limit range and sharing. CreateBindings and Localize extend the base class hooks, and each calls
 * the base version first. Each control is reached through a property that looks the view up by
 * resource id on every read. The Sell and Buy buttons share one TradeSide value through two-way
 * bindings with opposite converters.
 */
using Mobile.Droid.miriNex.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Mobile.ViewModels.Converters;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls;
using GoogleMaterial = Google.Android.Material;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    public sealed class NewStopLimitPendingOrderTabView : NewOrderTabFragmentBase<INewStopLimitPendingOrderTabViewModel>
    {
        /// <summary>
        /// Layout resource that holds every view id looked up by the properties below.
        /// </summary>
        protected override int LayoutId => Resource.Layout.Apps_TradeApp_Orders_CreateOrder_NewStopLimitPendingOrderTab;

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<INewStopLimitPendingOrderTabViewModel>, INewStopLimitPendingOrderTabViewModel> bindingSet)
        {
            // The base bindings run before the tab-specific ones.
            base.CreateBindings(view, bindingSet);

            // Each sub-control gets its own view model as data context. The Sell button shows the
            // Bid quote and the Buy button the Ask quote. TradeSide is bound two-way to both
            // buttons, one through a converter that maps Sell to true and one that maps Buy to
            // true. Selecting either button therefore writes the side back to the model, and the
            // other button's selection follows from that value.
            bindingSet
                .BindOneWayNullifyOnDispose(SymbolSelector, (v, s) => v.ItemsSource = s, vm => vm.SymbolSelectorViewModel.Symbols)
                .BindProperty(SymbolSelector, v => v.SelectedItem, vm => vm.SymbolSelectorViewModel.SelectedSymbol)
                .BindDataContext(EntryPriceControl, vm => vm.EntryPriceViewModel)
                .BindDataContext(PendingOrderExpiryControl, vm => vm.ExpiryViewModel)
                .BindDataContext(TakeProfitControl, vm => vm.TakeProfitViewModel)
                .BindDataContext(StopLossControl, vm => vm.StopLossViewModel)
                .BindProperty(SellButton, btn => btn.Enabled, vm => vm.IsSellEnabled)
                .BindProperty(SellButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Bid)
                .BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance, Core.Binding.Bindings.BindingMode.TwoWay)
                .BindProperty(BuyButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Ask)
                .BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance, Core.Binding.Bindings.BindingMode.TwoWay)
                .BindTextInputLayout(CommentTextInputLayout, vm => vm.Comment)
                .BindText(BidAskTextView, vm => vm.SymbolQuotesViewModel.BidAskDescription)
                .BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value)
                .BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel)
                .BindProperty(LimitRangeNumericControl, v => v.MaxDigitsAfterDot, vm => vm.DigitsInfoViewModel.Value.PointDigits)
                .BindWithValidation(LimitRangeNumericControl, vm => vm.LimitRange, vm => vm.Errors["LimitRange"])
                .BindClick(ShareOrderButton, vm => vm.ShareOrderCommand)
                .BindVisibility(ShareOrderButton, vm => vm.IsShareOrderEnabled);
        }

        protected override void Localize(View view)
        {
            // Base localization runs first, then the hints for this tab are set.
            base.Localize(view);
            CommentTextInputLayout.Hint = MobileStrings.Comment;
            // The limit range hint adds the broker-specific plural unit in brackets after the
            // label. The provider for that unit is resolved from the root resolver each time
            // Localize runs.
            LimitRangeNumericControl.Hint = $"{MobileStrings.LimitRange} ({Common.Domain.Application.RootResolver.Instance.Resolve<Mobile.ViewModels.Localization.IBrokerSpecificStringsProvider>().PipsInPlural})";
        }

        /// <summary>
        /// These properties are not cached. Every read calls FindViewById, so they return the
        /// current view only while the fragment's view exists.
        /// </summary>
        MaterialIncrementableNumericControl LimitRangeNumericControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.NewStopLimitPendingOrderTabFragment_LimitRangeNumericControl);

        SizeWithExpectedMarginControl SizeWithExpectedMarginControl => FindViewById<SizeWithExpectedMarginControl>(Resource.Id.NewStopLimitPendingOrderTabFragment_SizeWithExpectedMarginControl);

        GoogleMaterial.TextField.TextInputLayout CommentTextInputLayout => FindViewById<GoogleMaterial.TextField.TextInputLayout>(Resource.Id.NewStopLimitPendingOrderTabFragment_CommentTextInputLayout);

        BuySelectableButton BuyButton => FindViewById<BuySelectableButton>(Resource.Id.NewStopLimitPendingOrderTabFragment_BuyButton);

        SellSelectableButton SellButton => FindViewById<SellSelectableButton>(Resource.Id.NewStopLimitPendingOrderTabFragment_SellButton);

        SymbolStopLossControl StopLossControl => FindViewById<SymbolStopLossControl>(Resource.Id.NewStopLimitPendingOrderTabFragment_StopLossControl);

        SymbolTakeProfitControl TakeProfitControl => FindViewById<SymbolTakeProfitControl>(Resource.Id.NewStopLimitPendingOrderTabFragment_TakeProfitControl);

        PendingOrderExpiryControl PendingOrderExpiryControl => FindViewById<PendingOrderExpiryControl>(Resource.Id.NewStopLimitPendingOrderTabFragment_PendingOrderExpiryControl);

        EntryPriceControl EntryPriceControl => FindViewById<EntryPriceControl>(Resource.Id.NewStopLimitPendingOrderTabFragment_EntryPriceControl);

        SymbolSelector SymbolSelector => FindViewById<SymbolSelector>(Resource.Id.NewStopLimitPendingOrderTabFragment_SymbolSelector);

        TextView ChangeHighLowTextView => FindViewById<TextView>(Resource.Id.LimitStopPendingOrderTabFragment_ChangeHighLowTextView);

        TextView BidAskTextView => FindViewById<TextView>(Resource.Id.NewStopLimitPendingOrderTabFragment_BidAskTextView);

        /// <summary>
        /// Overrides the base property so the base class gets this tab's sticky button.
        /// </summary>
        protected override StickyButton StickyButton => FindViewById<StickyButton>(Resource.Id.NewStopLimitPendingOrderTabFragment_StickyButton);

        ImageButton ShareOrderButton => FindViewById<ImageButton>(Resource.Id.NewStopLimitPendingOrderTabFragment_ShareOrderButton);
    }
}
