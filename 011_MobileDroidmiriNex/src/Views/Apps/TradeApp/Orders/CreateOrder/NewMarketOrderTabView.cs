/*
 * Binds a market-order tab of the order-creation screen to its view model. CreateBindings adds
 * this tab's bindings to the base class's set: symbol choice, take-profit, stop-loss, size/margin
 * and range sub-controls, the comment field, and buy/sell buttons showing live bid and ask.
 * Localize sets the comment hint after the base localization. Every view is fetched through
 * expression-bodied properties, so each access calls FindViewById again instead of reusing a
 * cached reference.
 */
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    using MobileResource = Resource;

    /// <summary>
    /// Represents new order view of symbol.
    /// </summary>
    public sealed class NewMarketOrderTabView : NewMarketOrderTabViewBase<INewMarketOrderTabViewModel>
    {
        /// <inheritdoc />
        protected override int LayoutId => MobileResource.Layout.NewMarketOrderTabFragment;

        /// <inheritdoc />
        protected override void CreateBindings(Android.Views.View view, BindingDescriptionSet<BaseFragment<INewMarketOrderTabViewModel>, INewMarketOrderTabViewModel> bindingSet)
        {
            // Base bindings are registered first, then this tab's bindings are chained onto the
            // same set.
            base.CreateBindings(view, bindingSet);

            // Both trade-side buttons write TradeSide through OneWayToSource with opposite
            // converters, so selecting Sell pushes Sell and selecting Buy pushes Buy, while
            // view-model changes to TradeSide are not pushed back to the buttons. Only the sell
            // button's Enabled state is bound here. TabInfoMessageGroup visibility is derived from
            // TabInfoMessage through NullOrEmptyStringToGoneOtherwiseVisibleConverter, while its
            // text view shows the same message.
            bindingSet
                .BindOneWayNullifyOnDispose(SymbolSelector, static (v, s) => v.ItemsSource = s, vm => vm.SymbolSelectorViewModel.Symbols)
                .BindProperty(SymbolSelector, v => v.SelectedItem, vm => vm.SymbolSelectorViewModel.SelectedSymbol)
                .BindDataContext(SymbolTakeProfitControl, vm => vm.TakeProfitViewModel)
                .BindDataContext(SymbolStopLossControl, vm => vm.StopLossViewModel)
                .BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel)
                .BindTextInputLayout(CommentTextInputLayout, vm => vm.Comment)
                .BindProperty(SellButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Bid)
                .BindProperty(SellButton, btn => btn.Enabled, vm => vm.IsSellEnabled)
                .BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance, Core.Binding.Bindings.BindingMode.OneWayToSource)
                .BindProperty(BuyButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Ask)
                .BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance, Core.Binding.Bindings.BindingMode.OneWayToSource)
                .BindText(ButtonsSubtitleTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value)
                .BindVisibility(TabInfoMessageGroup, vm => vm.TabInfoMessage, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance)
                .BindText(TabInfoMessageTextView, vm => vm.TabInfoMessage)
                .BindDataContext(RangeControl, vm => vm.MarketRangeViewModel)
                .BindVisibility(RangeControl, vm => vm.IsMarketRangeVisible)
                .BindClick(ShareOrderButton, vm => vm.ShareOrderCommand)
                .BindVisibility(ShareOrderButton, vm => vm.IsShareOrderEnabled);
        }

        /// <inheritdoc />
        protected override void Localize(Android.Views.View view)
        {
            // The base localization runs before the tab-specific hint is set.
            base.Localize(view);
            // The comment hint comes from the localized string table, so it follows the app
            // language.
            CommentTextInputLayout.Hint = MobileStrings.Comment;
        }

        /// <summary>
        /// Resolved from the OrderInfoTextView id and bound to TabInfoMessage.
        /// </summary>
        private global::Android.Widget.TextView TabInfoMessageTextView => FindViewById<TextView>(MobileResource.Id.OrderInfoTextView);

        /// <summary>
        /// Shows ChangeHighLowDescriptionViewModel.Value beneath the buy and sell buttons.
        /// </summary>
        private global::Android.Widget.TextView ButtonsSubtitleTextView => FindViewById<TextView>(Resource.Id.ButtonsSubtitleTextView);

        /// <summary>
        /// Click runs ShareOrderCommand, and visibility follows IsShareOrderEnabled.
        /// </summary>
        private ImageButton ShareOrderButton => FindViewById<ImageButton>(MobileResource.Id.ShareOrderButton);

        /// <summary>
        /// ItemsSource is bound one way and cleared when the binding is disposed, while
        /// SelectedItem is bound through BindProperty.
        /// </summary>
        private SymbolSelector SymbolSelector => FindViewById<SymbolSelector>(MobileResource.Id.SymbolSelector);

        private SymbolStopLossControl SymbolStopLossControl => FindViewById<SymbolStopLossControl>(MobileResource.Id.SymbolStopLossControl);

        private SymbolTakeProfitControl SymbolTakeProfitControl => FindViewById<SymbolTakeProfitControl>(MobileResource.Id.SymbolTakeProfitControl);

        /// <inheritdoc />
        protected override StickyButton StickyButton => FindViewById<StickyButton>(MobileResource.Id.NewOrderBottomControl);

        /// <summary>
        /// Its data context is SizeWithExpectedMarginViewModel.
        /// </summary>
        private SizeWithExpectedMarginControl SizeWithExpectedMarginControl => FindViewById<SizeWithExpectedMarginControl>(MobileResource.Id.SizeWithExpectedMarginControl);

        /// <summary>
        /// Quote shows the Ask price.
        /// </summary>
        private BuySelectableButtonWithPrice BuyButton => FindViewById<BuySelectableButtonWithPrice>(MobileResource.Id.BuyButton);

        /// <summary>
        /// Quote shows the Bid price.
        /// </summary>
        private SellSelectableButtonWithPrice SellButton => FindViewById<SellSelectableButtonWithPrice>(MobileResource.Id.SellButton);

        /// <summary>
        /// A ConstraintLayout group, so its visibility applies to all the views it references.
        /// </summary>
        private AndroidX.ConstraintLayout.Widget.Group TabInfoMessageGroup => FindViewById<Group>(MobileResource.Id.TabInfoMessageGroup);

        /// <summary>
        /// Text is bound to Comment through BindTextInputLayout.
        /// </summary>
        private TextInputLayout CommentTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.CommentTextInputLayout);

        /// <summary>
        /// Receives MarketRangeViewModel as its data context, and its visibility follows
        /// IsMarketRangeVisible.
        /// </summary>
        private MarketRangeControl RangeControl => FindViewById<MarketRangeControl>(MobileResource.Id.MarketRangeControl);
    }
}
