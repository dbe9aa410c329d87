/*
 * Tab for entering a limit pending order. Each control is looked up by id whenever its property is
 * read, and CreateBindings wires the controls to the tab view model after the base class's
 * bindings. Entry price, expiry, take profit, stop loss and size each get a child view model as
 * their data context. The sell and buy buttons show bid and ask and share one TradeSide value.
 * Localize adds the comment field's hint on top of the base localization.
 */
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;
using Google.Android.Material.TextField;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    public sealed class NewLimitPendingOrderTabView : NewOrderTabFragmentBase<INewLimitPendingOrderTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.new_limit_pending_order_tab;

        protected override void CreateBindings(Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<INewLimitPendingOrderTabViewModel>, INewLimitPendingOrderTabViewModel> bindingSet)
        {
            // The base bindings go first, so this method only adds the controls of this tab's
            // layout.
            base.CreateBindings(view, bindingSet);

            // Symbols are written one way into ItemsSource through a setter lambda, while the
            // selected item is bound separately in the default mode.
            bindingSet
                .BindOneWayNullifyOnDispose(SymbolSelector, (v, s) => v.ItemsSource = s, vm => vm.SymbolSelectorViewModel.Symbols)
                .BindProperty(SymbolSelector, v => v.SelectedItem, vm => vm.SymbolSelectorViewModel.SelectedSymbol, Core.Binding.Bindings.BindingMode.Default)
                .BindDataContext(EntryPriceControl, vm => vm.EntryPriceViewModel)
                .BindDataContext(PendingOrderExpiryControl, vm => vm.ExpiryViewModel)
                .BindDataContext(SymbolTakeProfitControl, vm => vm.TakeProfitViewModel)
                .BindDataContext(SymbolStopLossControl, vm => vm.StopLossViewModel)
                .BindProperty(SellButton, btn => btn.Enabled, vm => vm.IsSellEnabled, Core.Binding.Bindings.BindingMode.Default)
                .BindProperty(SellButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Bid, Core.Binding.Bindings.BindingMode.Default)
                .BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance, Core.Binding.Bindings.BindingMode.TwoWay)
                .BindProperty(BuyButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Ask, Core.Binding.Bindings.BindingMode.Default)
                .BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance, Core.Binding.Bindings.BindingMode.TwoWay)
                .BindTextInputLayout(CommentTextInputLayout, vm => vm.Comment)
                .BindText(BidAskTextView, vm => vm.SymbolQuotesViewModel.BidAskDescription)
                .BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value)
                .BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel)
                .BindClick(ShareOrderButton, vm => vm.ShareOrderCommand)
                .BindVisibility(ShareOrderButton, vm => vm.IsShareOrderEnabled)
                ;
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            // The hint is set in code from the localized strings after the base localization has
            // run.
            CommentTextInputLayout.Hint = LocalizedStrings.MobileStrings.Comment;
        }

        /// <summary>
        /// Like the other control properties below, this calls FindViewById on every read, so the
        /// fragment holds no reference to the view.
        /// </summary>
        private SymbolSelector SymbolSelector => this.FindViewById<SymbolSelector>(Resource.Id.symbolSelector);
        
        private EntryPriceControl EntryPriceControl => this.FindViewById<EntryPriceControl>(Resource.Id.entryPriceControl);

        private PendingOrderExpiryControl PendingOrderExpiryControl => this.FindViewById<PendingOrderExpiryControl>(Resource.Id.pendingOrderExpiryControl);

        private SymbolTakeProfitControl SymbolTakeProfitControl => this.FindViewById<SymbolTakeProfitControl>(Resource.Id.symbolTakeProfitControl);
        
        private SymbolStopLossControl SymbolStopLossControl => this.FindViewById<SymbolStopLossControl>(Resource.Id.symbolStopLossControl);

        private SellSelectableButton SellButton => this.FindViewById<SellSelectableButton>(Resource.Id.sellButton);

        private BuySelectableButton BuyButton => this.FindViewById<BuySelectableButton>(Resource.Id.buyButton);

        private TextInputLayout CommentTextInputLayout => this.FindViewById<TextInputLayout>(Resource.Id.commentTextInputLayout);

        private TextView BidAskTextView => this.FindViewById<TextView>(Resource.Id.bidAskTextView);

        private TextView ChangeHighLowTextView => this.FindViewById<TextView>(Resource.Id.changeHighLowTextView);

        private SizeWithExpectedMarginControl SizeWithExpectedMarginControl => this.FindViewById<SizeWithExpectedMarginControl>(Resource.Id.sizeWithExpectedMarginControl);

        /// <summary>
        /// Overrides the base class member, supplying the sticky button found in this tab's layout.
        /// </summary>
        protected override StickyButton StickyButton => this.FindViewById<StickyButton>(Resource.Id.stickyButton);

        private ImageButton ShareOrderButton => this.FindViewById<ImageButton>(Resource.Id.shareOrderButton);
    }
}
