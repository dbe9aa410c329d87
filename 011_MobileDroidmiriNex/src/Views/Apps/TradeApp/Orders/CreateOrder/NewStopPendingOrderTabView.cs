/*
 * Builds the tab for creating a stop pending order by inflating its layout and binding the child
 * controls to slices of the stop pending order view model. Every control is looked up by resource
 * id whenever its property is read, so no view reference is stored in a field. CreateBindings
 * gives the entry price, expiry, take profit, stop loss and size/margin controls their own sub
 * view models as data context. It also binds the symbol list, quotes, trade side, comment,
 * descriptions and share button directly. Localize only adds the comment hint after the base
 * localization.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.GuiSettings;
using Common.Domain.Symbols;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Navigation;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Common.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Converters;
using TextInputLayout = Google.Android.Material.TextField.TextInputLayout;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    using ViewModel = INewStopPendingOrderTabViewModel;
    using Button = ImageButton;

    /// <summary>
    /// Sealed tab fragment whose view model type is the stop pending order interface, aliased as
    /// ViewModel above; ImageButton is aliased as Button for the share button.
    /// </summary>
    public sealed class NewStopPendingOrderTabView : NewOrderTabFragmentBase<ViewModel>
    {
        #region Properties

        /// <summary>
        /// All resource ids looked up by the properties below are expected in this layout, because
        /// each property calls FindViewById on every access instead of caching the view.
        /// </summary>
        protected override int LayoutId => Resource.Layout.view_order_pending_stop_tab_page;

        // ReSharper disable once UndeclaredInternalsVisibleMember
        private SymbolStopLossControl StopLossControl => FindViewById<SymbolStopLossControl>(Resource.Id.stopLossControl);
        // ReSharper disable once UndeclaredInternalsVisibleMember
        private SymbolTakeProfitControl TakeProfitControl => FindViewById<SymbolTakeProfitControl>(Resource.Id.takeProfitControl);
        // ReSharper disable once UndeclaredInternalsVisibleMember
        private PendingOrderExpiryControl PendingOrderExpiryControl => FindViewById<PendingOrderExpiryControl>(Resource.Id.pendingOrderExpiryControl);
        // ReSharper disable once UndeclaredInternalsVisibleMember
        private EntryPriceControl EntryPriceControl => FindViewById<EntryPriceControl>(Resource.Id.entryPriceControl);
        // ReSharper disable once UndeclaredInternalsVisibleMember
        private SymbolSelector SymbolSelector => FindViewById<SymbolSelector>(Resource.Id.symbolSelector);
        // ReSharper disable once UndeclaredInternalsVisibleMember
        private SellSelectableButton SellButton => FindViewById<SellSelectableButton>(Resource.Id.sellSelectableButton);
        // ReSharper disable once UndeclaredInternalsVisibleMember
        private BuySelectableButton BuyButton => FindViewById<BuySelectableButton>(Resource.Id.buySelectableButton);
        // ReSharper disable once UndeclaredInternalsVisibleMember
        private TextInputLayout CommentTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.commentTextInputLayout);
        // ReSharper disable once UndeclaredInternalsVisibleMember
        private SizeWithExpectedMarginControl SizeWithExpectedMarginControl => FindViewById<SizeWithExpectedMarginControl>(Resource.Id.sizeWithExpectedMarginControl);
        // ReSharper disable once UndeclaredInternalsVisibleMember
        private TextView ChangeHighLowTextView => FindViewById<TextView>(Resource.Id.changeHighLowTextView);
        // ReSharper disable once UndeclaredInternalsVisibleMember
        private TextView BidAskTextView => FindViewById<TextView>(Resource.Id.bidAskTextView);
        // ReSharper disable once UndeclaredInternalsVisibleMember
        protected override StickyButton StickyButton => FindViewById<StickyButton>(Resource.Id.stickyButton);
        // ReSharper disable once UndeclaredInternalsVisibleMember
        private Button ShareOrderButton => FindViewById<Button>(Resource.Id.shareOrderButton);

        #endregion

        #region Overrides

        /// <summary>
        /// Each binding ties a view found in this layout to a view model path, so the layout must
        /// already be inflated when these lookups run.
        /// </summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ViewModel>, ViewModel> bindingSet)
        {
            // Calling the base first keeps any bindings the base class registers. StickyButton is
            // overridden above so the base class gets this layout's button.
            base.CreateBindings(view, bindingSet);

            // The symbol list flows one way into ItemsSource through the setter lambda, while the
            // selected symbol is bound as a property. Both trade buttons bind TwoWay to the same
            // TradeSide through opposite converters. For example, when TradeSide is Sell, the sell
            // converter yields true and the buy converter yields false, and selecting a button
            // writes its side back to the view model. Bid feeds the sell button's quote and Ask
            // feeds the buy button's quote.
            bindingSet
                .BindOneWayNullifyOnDispose(SymbolSelector, (v, s) => v.ItemsSource = s, vm => vm.SymbolSelectorViewModel.Symbols)
                .BindProperty(SymbolSelector, v => v.SelectedItem, vm => vm.SymbolSelectorViewModel.SelectedSymbol)
                .BindDataContext(EntryPriceControl, vm => vm.EntryPriceViewModel)
                .BindDataContext(PendingOrderExpiryControl, vm => vm.ExpiryViewModel)
                .BindDataContext(TakeProfitControl, vm => vm.TakeProfitViewModel)
                .BindDataContext(StopLossControl, vm => vm.StopLossViewModel)
                .BindProperty(SellButton, btn => btn.Enabled, vm => vm.IsSellEnabled)
                .BindProperty(SellButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Bid)
                .BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance, BindingMode.TwoWay)
                .BindProperty(BuyButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Ask)
                .BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance, BindingMode.TwoWay)
                .BindTextInputLayout(CommentTextInputLayout, vm => vm.Comment)
                .BindText(BidAskTextView, vm => vm.SymbolQuotesViewModel.BidAskDescription)
                .BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value)
                .BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel)
                .BindClick(ShareOrderButton, vm => vm.ShareOrderCommand)
                .BindVisibility(ShareOrderButton, vm => vm.IsShareOrderEnabled, null);
        }
        
        /// <summary>
        /// Localization runs separately from binding and only touches static text.
        /// </summary>
        protected override void Localize(View view)
        {
            // The base localization runs first, so the hint set below is applied after whatever
            // the base class sets.
            base.Localize(view);
            // The comment field's hint comes from the localized strings in code, and the layout is
            // looked up again on this access.
            CommentTextInputLayout.Hint = MobileStrings.Comment;
        }

        #endregion
    }
}
