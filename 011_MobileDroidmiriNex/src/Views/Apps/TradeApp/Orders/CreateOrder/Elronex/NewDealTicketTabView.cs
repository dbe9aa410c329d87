/*
 * Builds the deal ticket tab screen on top of the shared market order tab base. Prebind waits for
 * the view model to finish initializing and then seeds the symbol combo box. CreateBindings then
 * wires the symbol, protection, size, comment, quote, side and market-order controls to that view
 * model. Localize fills in text that is not bound. Every control is found by resource id each time
 * it is read, so controls are only reachable once the view is inflated.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.ValueSources;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder.Elronex
{
    public class NewDealTicketTabView : NewMarketOrderTabViewBase<ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex
        .ElronexNewDealTicketTabViewModelWrapperViewModel>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NewDealTicketTabView));

        protected override int LayoutId => 2131427710;

        public override BindMode Prebind(ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex
            .ElronexNewDealTicketTabViewModelWrapperViewModel viewModel)
        {
            _logger.Info("Start to wait ViewModel initialization");
            // Blocks the calling thread until initialization ends, so the symbol list and selected
            // symbol read below come from an initialized view model.
            viewModel.Initialization.Wait();
            _logger.Info("ViewModel initialization wait completed");
            base.Prebind(viewModel);

            // Item view creators are installed before ItemsSource is assigned, so items added by
            // the assignment are built with SymbolSelectorItemView.
            SetSymbolSelectorAdapterItemViewCreator();
            SymbolSelector.ItemsSource = viewModel.SymbolSelectorViewModel.Symbols;
            SymbolSelector.SelectedItem = viewModel.SymbolSelectorViewModel.SelectedSymbol;

            return BindMode.Default;
        }


        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<
            ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex.ElronexNewDealTicketTabViewModelWrapperViewModel>,
            ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex.ElronexNewDealTicketTabViewModelWrapperViewModel>
            bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Installs the creators again on the adapter as it stands when bindings are created,
            // matching what Prebind set up.
            SetSymbolSelectorAdapterItemViewCreator();

            // The list and the selection are bound together, so the combo box tracks later changes
            // to both after the one-time seeding in Prebind.
            bindingSet.BindComboBox(SymbolSelector, vm => vm.SymbolSelectorViewModel.Symbols,
                vm => vm.SymbolSelectorViewModel.SelectedSymbol);

            // Each composite control gets its own child view model as its data context and binds
            // its inner fields against that.
            bindingSet.BindDataContext(TakeProfitControl, vm => vm.TakeProfitViewModel);
            bindingSet.BindDataContext(StopLossControl, vm => vm.StopLossViewModel);
            bindingSet.BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel);

            bindingSet.BindProperty(CommentEditText, v => v.Text, vm => vm.Comment);

            // Only the sell button has its Enabled state bound; the buy button keeps whatever
            // state the base class or layout gives it.
            bindingSet.BindProperty(SellButton, btn => btn.Quote, vm => vm.VwapBidViewModel.Value);
            bindingSet.BindProperty(SellButton, btn => btn.Enabled, vm => vm.IsSellEnabled);

            // Both buttons read the same TradeSide through mirrored converters, so a sell side
            // marks the sell button selected and the buy button unselected.
            bindingSet.BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance);

            bindingSet.BindProperty(BuyButton, btn => btn.Quote, vm => vm.VwapAskViewModel.Value);
            bindingSet.BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance);

            bindingSet.BindText(BidAskTextView, vm => vm.SymbolQuotesViewModel.BidAskDescription);

            bindingSet.BindText(ButtonsSubtitleTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value);

            // The group is hidden when the message is null or empty, for example "", and shown
            // otherwise; the text itself is bound separately below.
            bindingSet.BindVisibility(TabInfoMessage, vm => vm.TabInfoMessage,
                NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
            bindingSet.BindText(TabInfoMessageTextView, vm => vm.TabInfoMessage);

            bindingSet.BindChecked(MarketOrderCheckBox, model => model.IsMarketOrder);
        }

        private void SetSymbolSelectorAdapterItemViewCreator()
        {
            SymbolSelector.Adapter.SetDropdownItemViewCreator(SymbolSelectorItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The header text comes from a provider resolved through the root resolver each time
            // Localize runs, not from MobileStrings.
            SymbolSelectorHeaderTextView.Text = Common.Domain.Application.RootResolver.Instance
                .Resolve<IBrokerSpecificStringsProvider>().Symbol;
            CommentEditText.Hint = MobileStrings.Comment;
            MarketOrderCheckBox.Text = MobileStrings.MarketOrder;
        }

        public override InflatePriority InflatePriority { get; set; } = InflatePriority.Fragment;

        /// <summary>
        /// This and SymbolSelector use the fragment's FindViewById, while the other properties
        /// search View directly; every property runs a fresh lookup on each access.
        /// </summary>
        private CheckBox MarketOrderCheckBox => FindViewById<CheckBox>(2131232863);
        private TextView TabInfoMessageTextView => View.FindViewById<TextView>(2131232874);
        private DecoratedEditText CommentEditText => View.FindViewById<DecoratedEditText>(2131232862);
        private SymbolStopLossControl StopLossControl => View.FindViewById<SymbolStopLossControl>(2131232868);

        private SymbolTakeProfitControl TakeProfitControl =>
            View.FindViewById<SymbolTakeProfitControl>(2131232875);
        private Group TabInfoMessage => View.FindViewById<Group>(2131232873);

        private BuySelectableButton BuyButton => View.FindViewById<BuySelectableButton>(2131232879);
        private SellSelectableButton SellButton => View.FindViewById<SellSelectableButton>(2131232882);

        private ComboBox SymbolSelector => FindViewById<ComboBox>(2131232869);

        private SizeWithExpectedMarginControl SizeWithExpectedMarginControl =>
            View.FindViewById<SizeWithExpectedMarginControl>(2131232867);

        private TextView ButtonsSubtitleTextView => View.FindViewById<TextView>(2131232880);
        private TextView BidAskTextView => View.FindViewById<TextView>(2131232878);
        private TextView SymbolSelectorHeaderTextView => View.FindViewById<TextView>(2131232870);
        /// <summary>
        /// Overridden so the base class can reach the place-order button in this layout.
        /// </summary>
        protected override ConstraintLayout PlaceOrderButton => View.FindViewById<ConstraintLayout>(2131232865);
    }
}
