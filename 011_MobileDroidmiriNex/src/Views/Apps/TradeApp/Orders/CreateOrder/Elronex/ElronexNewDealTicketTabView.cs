/*
 * Binds a trade-ticket tab's widgets to an IElronexNewDealTicketTabViewModel and sets its
 * localized texts. During binding setup, the base class adds its bindings first, and then this
 * class adds its own to the same set. Those bindings cover the symbol list and selection, the
 * take-profit, stop-loss and size controls, the comment field, the buy and sell buttons with their
 * quotes and trade side, the bid/ask and subtitle texts, an optional info message and a
 * market-order checkbox. Localize then sets the comment hint and the checkbox label.
 */
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex;
using Mobile.ViewModels.Converters;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder.Elronex
{
    public sealed class ElronexNewDealTicketTabView : NewMarketOrderTabViewBase<IElronexNewDealTicketTabViewModel>
    {
        /// <summary>
        /// The layout this tab inflates, named by its numeric id as the base class expects.
        /// </summary>
        protected override int LayoutId => 2131427722;

        /// <summary>
        /// Each view property calls FindViewById every time it is read, with nothing cached, so
        /// each binding call below does its own lookup in the inflated layout.
        /// </summary>
        private CheckBox MarketOrderCheckBox => FindViewById<CheckBox>(2131232924);

        private TextView TabInfoMessageTextView => FindViewById<TextView>(2131232932);
        
        private TextInputLayout CommentTextInputLayout => FindViewById<TextInputLayout>(2131232923);
        
        private SymbolStopLossControl StopLossControl => FindViewById<SymbolStopLossControl>(2131232927);

        private SymbolTakeProfitControl TakeProfitControl => FindViewById<SymbolTakeProfitControl>(2131232933);

        private Group TabInfoMessage => FindViewById<Group>(2131232931);
        
        private BuySelectableButtonWithPrice BuyButton => FindViewById<BuySelectableButtonWithPrice>(2131232937);
        
        private SellSelectableButtonWithPrice SellButton => FindViewById<SellSelectableButtonWithPrice>(2131232940);

        private SymbolSelector SymbolSelector => FindViewById<SymbolSelector>(2131232928);

        private SizeWithExpectedMarginControl SizeWithExpectedMarginControl => FindViewById<SizeWithExpectedMarginControl>(2131232926);
        
        private TextView ButtonsSubtitleTextView => FindViewById<TextView>(2131232938);
        
        private TextView BidAskTextView => FindViewById<TextView>(2131232936);
        
        /// <summary>
        /// Overrides the base member, so the base class works with this tab's own sticky button.
        /// </summary>
        protected override StickyButton StickyButton => FindViewById<StickyButton>(2131232925);

        /// <summary>
        /// Settable, and starts at High for this tab.
        /// </summary>
        public override InflatePriority InflatePriority { get; set; } = InflatePriority.High;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IElronexNewDealTicketTabViewModel>, IElronexNewDealTicketTabViewModel> bindingSet)
        {
            // The base bindings are registered before this tab's bindings, on the same binding
            // set.
            base.CreateBindings(view, bindingSet);

            // The symbol list is bound one way and cleared when the binding is disposed. The three
            // child controls get sub view models as their data context, so their own bindings
            // resolve against those sub view models rather than this one.
            bindingSet
                .BindOneWayNullifyOnDispose(
                    SymbolSelector,
                    (v, s) => v.ItemsSource = s,
                    vm => vm.SymbolSelectorViewModel.Symbols)
                .BindProperty(
                    SymbolSelector,
                    v => v.SelectedItem,
                    vm => vm.SymbolSelectorViewModel.SelectedSymbol,
                    BindingMode.Default)
                .BindDataContext(TakeProfitControl, vm => vm.TakeProfitViewModel)
                .BindDataContext(StopLossControl, vm => vm.StopLossViewModel)
                .BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel)
                .BindTextInputLayout(
                    CommentTextInputLayout,
                    vm => vm.Comment);

            // The sell button shows the VWAP bid value, and its enabled state follows
            // IsSellEnabled. Its IsSelected binds two way to TradeSide through a converter.
            bindingSet
                .BindProperty(
                    SellButton,
                    btn => btn.Quote,
                    vm => vm.VwapBidViewModel.Value,
                    BindingMode.Default)
                .BindProperty(
                    SellButton,
                    btn => btn.Enabled,
                    vm => vm.IsSellEnabled,
                    BindingMode.Default)
                .BindIsSelected(
                    SellButton,
                    vm => vm.TradeSide,
                    TradeSideSellToTrueBuyToFalseConverter.Instance,
                    BindingMode.TwoWay);

            // The buy button shows the VWAP ask value and binds IsSelected two way to the same
            // TradeSide through a different converter, so a side picked on either button reaches
            // the other through the view model. No enabled binding is set here.
            bindingSet
                .BindProperty(
                    BuyButton,
                    btn => btn.Quote,
                    vm => vm.VwapAskViewModel.Value,
                    BindingMode.Default)
                .BindIsSelected(
                    BuyButton,
                    vm => vm.TradeSide,
                    TradeSideBuyToTrueSellToFalseConverter.Instance,
                    BindingMode.TwoWay);

            bindingSet
                .BindText(
                    BidAskTextView,
                    vm => vm.SymbolQuotesViewModel.BidAskDescription,
                    BindingMode.Default);

            // TabInfoMessage drives two bindings: the group's visibility through a converter on
            // the string, and the text view's content.
            bindingSet
                .BindText(
                    ButtonsSubtitleTextView,
                    vm => vm.ChangeHighLowDescriptionViewModel.Value,
                    BindingMode.Default)
                .BindVisibility(
                    TabInfoMessage,
                    vm => vm.TabInfoMessage,
                    NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance,
                    null,
                    null)
                .BindText(
                    TabInfoMessageTextView,
                    vm => vm.TabInfoMessage,
                    BindingMode.Default);   
            
            // The checkbox's checked state is bound to IsMarketOrder in the default binding mode.
            bindingSet
                .BindChecked(
                    MarketOrderCheckBox,
                    model => model.IsMarketOrder,
                    BindingMode.Default,
                    null);
        }

        protected override void Localize(View view)
        {
            // Base localization runs first, then this tab's texts are set.
            base.Localize(view);

            // The comment field's hint and the checkbox label both come from MobileStrings.
            CommentTextInputLayout.Hint = MobileStrings.Comment;
            ((TextView) MarketOrderCheckBox).Text = MobileStrings.MarketOrder;
        }
    }
}
