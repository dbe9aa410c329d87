/*
 * Hosts the trade panel for one symbol: a header, a market-order view and a pending-order view,
 * plus Market, Limit, Stop and Stop-limit tabs and an Advanced link. Prebind hands the child views
 * their view models directly and marks the Market tab selected before any binding exists.
 * CreateBindings then ties the same child data contexts, the visibility flags and the tab click
 * and long-click commands to the view model. ShowMarketOrder swaps the market-order pair for the
 * pending-order view, ShowAdvanced swaps the tab buttons for the Advanced group, and four
 * view-model values drive which tab looks selected.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    [Register("mirinex.SymbolTradeView")]
    public sealed class SymbolTradeView : BindableConstraintView<SymbolTradeView, ISymbolTradeWithInfoViewModel>
    {
        [UsedImplicitly]
        public SymbolTradeView(Context context) : base(context, null)
        {
        }

        public SymbolTradeView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.symbol_trade_view;

        /// <summary>
        /// Each child property runs FindViewById on every access instead of caching the result, so
        /// it returns whatever the inflated layout holds at that moment.
        /// </summary>
        private SymbolTradeMarketOrderView SymbolTradeMarketOrderView => FindViewById<SymbolTradeMarketOrderView>(Resource.Id.symbolTradeMarketOrderView);
        private SymbolTradeHeaderView SymbolTradeHeaderView => FindViewById<SymbolTradeHeaderView>(Resource.Id.symbol_trade_header);
        private SymbolTradePendingOrderView SymbolTradePendingOrderView => FindViewById<SymbolTradePendingOrderView>(Resource.Id.symbolTradePendingOrderView);

        private TextView AdvancedTextView => FindViewById<TextView>(Resource.Id.textAdvanced);
        private View AdvancedTextClickableArea => FindViewById<View>(Resource.Id.advancedTextClickableArea);
        private TextView MarketTextView => FindViewById<TextView>(Resource.Id.btnMarket);
        private TextView LimitTextView => FindViewById<TextView>(Resource.Id.btnLimit);
        private TextView StopTextView => FindViewById<TextView>(Resource.Id.btnStop);
        private TextView StopLimitTextView => FindViewById<TextView>(Resource.Id.btnStopLimit);
        private Group AdvancedGroup => FindViewById<Group>(Resource.Id.advancedGroup);
        private Group ButtonsGroup => FindViewById<Group>(Resource.Id.buttonsGroup);

        /// <summary>
        /// Sets the starting state before bindings exist, so the children already have data
        /// contexts and one tab is highlighted from the first draw.
        /// </summary>
        public override BindMode Prebind(ISymbolTradeWithInfoViewModel viewModel)
        {
            base.Prebind(viewModel);

            SymbolTradeHeaderView.DataContext = viewModel.SymbolTradeHeaderViewModel;
            SymbolTradeMarketOrderView.DataContext = viewModel.TradeViewModel;
            // The pending-order view gets the whole view model rather than a sub-view-model,
            // matching the vm => vm data-context binding in CreateBindings.
            SymbolTradePendingOrderView.DataContext = viewModel;

            // Market is highlighted first; once bindings run, its Selected state follows
            // ShowMarketOrder.
            MarketTextView.Selected = true;

            return BindMode.OneTime;
        }

        protected override void CreateBindings(BindingDescriptionSet<SymbolTradeView, ISymbolTradeWithInfoViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The header and the market-order view both take their visibility from
            // ShowMarketOrder, while the pending-order view takes the same flag through
            // FalseToVisibleTrueToGoneConverter, so the two sides swap places. ShowAdvanced does
            // the same for AdvancedGroup and ButtonsGroup. Each tab gets a command for a tap and
            // another for a long press, and the Advanced area gets
            // NavigateToNewOrderScreenCommand.
            bindingSet.BindDataContext(SymbolTradeHeaderView, v => v.SymbolTradeHeaderViewModel)
                .BindVisibility(v => v.ShowMarketOrder, v => v.SymbolTradeHeaderView)
                .BindDataContext(SymbolTradeMarketOrderView, v => v.TradeViewModel)
                .BindVisibility(v => v.ShowMarketOrder, v => v.SymbolTradeMarketOrderView)

                .BindDataContext(SymbolTradePendingOrderView, vm => vm)
                .BindVisibility(
                    v => v.ShowMarketOrder,
                    FalseToVisibleTrueToGoneConverter.Instance,
                    v => v.SymbolTradePendingOrderView)

                .BindVisibility(
                    v => v.ShowAdvanced,
                    v => v.AdvancedGroup)

                .BindClickAndEnability(
                    AdvancedTextClickableArea,
                    vm => vm.NavigateToNewOrderScreenCommand)

                .BindVisibility(
                    v => v.ShowAdvanced,
                    FalseToVisibleTrueToGoneConverter.Instance,
                    v => v.ButtonsGroup)

                .BindClickAndEnability(
                    MarketTextView,
                    vm => vm.MarketOrderCommand)
                .BindLongClick(
                    MarketTextView,
                    vm => vm.MarketOrderLongTapCommand)

                .BindClickAndEnability(
                    LimitTextView,
                    vm => vm.LimitOrderCommand)
                .BindLongClick(
                    LimitTextView,
                    vm => vm.LimitOrderLongTapCommand)

                .BindClickAndEnability(
                    StopTextView,
                    vm => vm.StopOrderCommand)
                .BindLongClick(
                    StopTextView,
                    vm => vm.StopOrderLongTapCommand)

                .BindClickAndEnability(
                    StopLimitTextView,
                    vm => vm.StopLimitOrderCommand)
                .BindLongClick(
                    StopLimitTextView,
                    vm => vm.StopLimitOrderLongTapCommand);

            // The tab highlight follows one value per tab. Market reuses ShowMarketOrder instead
            // of a flag of its own, so it is highlighted whenever the market-order view is shown.
            bindingSet
                .BindOneWay(
                    MarketTextView,
                    SetSelected,
                    vm => vm.ShowMarketOrder)
                .BindOneWay(
                    StopTextView,
                    SetSelected,
                    v => v.StopOrderSelected)
                .BindOneWay(
                    LimitTextView,
                    SetSelected,
                    vm => vm.LimitOrderSelected)
                .BindOneWay(
                    StopLimitTextView,
                    SetSelected,
                    vm => vm.StopLimitOrderSelected)
                ;
        }

        /// <summary>
        /// This static setter has the (view, value) shape that BindOneWay takes, so all four tab
        /// bindings share it.
        /// </summary>
        private static void SetSelected(TextView view, bool isSelected)
        {
            view.Selected = isSelected;
        }

        /// <summary>
        /// Fills in the Advanced label and the four tab captions from MobileStrings after the base
        /// class has localized its own parts.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            AdvancedTextView.Text = Mobile.LocalizedStrings.MobileStrings.Advanced;
            MarketTextView.Text = Mobile.LocalizedStrings.MobileStrings.Market;
            LimitTextView.Text = Mobile.LocalizedStrings.MobileStrings.Limit;
            StopTextView.Text = Mobile.LocalizedStrings.MobileStrings.Stop;
            StopLimitTextView.Text = Mobile.LocalizedStrings.MobileStrings.StopLimit;
        }
    }
}
