/*
 * Shows the main tab for changing an open position: net profit or loss, margin, entry price, bid
 * and ask, a size editor, and the double, reverse and close actions. CreateBindings ties each view
 * to the IModifyPositionMainTabViewModel, and Localize fills in the labels that are not bound.
 * Every private view property calls FindViewById each time it is read instead of keeping the view.
 * The sticky button at the bottom sends the modify action, and the view model drives its text,
 * background and enabled state.
 */
using System;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Core;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Orders.Modify.Position;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
    public class ModifyPositionMainTabView : TabFragment<IModifyPositionMainTabViewModel>
    {
        /// <summary>
        /// Set to High here, while the protect tab keeps the inherited priority.
        /// </summary>
        public override InflatePriority InflatePriority { get; set; } = InflatePriority.High;
        protected override int LayoutId => Resource.Layout.modify_position_main_tab;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IModifyPositionMainTabViewModel>, IModifyPositionMainTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The size control takes the nested SizeViewModelWithDescription as its data context,
            // so its own bindings resolve against that object and not this tab's view model.
            bindingSet.BindDataContext(SizeControlWithHeader, vm => vm.SizeViewModelWithDescription);

            bindingSet.BindText(PnLTextView, vm => vm.PositionViewModel.NetProfitText);
            // Text and colour come from different properties: the text from the formatted
            // NetProfitText, and the colour from the raw NetProfit decimal passed through
            // DecimalToColorConverter, which is given the view itself.
            bindingSet.BindTextColor(PnLTextView, vm => vm.PositionViewModel.NetProfit, new DecimalToColorConverter(PnLTextView), 222);
            bindingSet.BindText(MarginTextView, vm => vm.PositionViewModel.MarginText);
            // One command drives both the click and the enabled state of each action button, so
            // the button is disabled whenever its command cannot execute.
            bindingSet.BindClickAndEnabilityIgnoreQuickClick(DoublePositionButton, vm => vm.DoubleCommand);
            bindingSet.BindClickAndEnabilityIgnoreQuickClick(ReversePositionButton, vm => vm.ReverseCommand);
            bindingSet.BindClickAndEnabilityIgnoreQuickClick(ClosePositionButton, vm => vm.CloseCommand);
            // The caption is built from EstimatedClosePrice, with the localized Close_0 string
            // given to StringFormatConverter as its parameter; entry price, bid and ask use the
            // same pattern.
            bindingSet.BindText(ClosePositionButton, vm => vm.PositionViewModel.EstimatedClosePrice, StringFormatConverter.Instance, MobileStrings.Close_0);
            bindingSet.BindText(EntryPriceTextView, vm => vm.PositionViewModel.EntryPrice, StringFormatConverter.Instance, MobileStrings.EntryPrice_0);

            bindingSet.BindText(BidTextView, vm => vm.SymbolInfoViewModel.Bid, StringFormatConverter.Instance, MobileStrings.Bid_0);
            bindingSet.BindText(AskTextView, vm => vm.SymbolInfoViewModel.Ask, StringFormatConverter.Instance, MobileStrings.Ask_0);

            // ModifyCommand sets the enabled state through CanExecute and also handles the click.
            bindingSet.BindOneWay(StickyButton, (v, value) => v.SecondLineText = value, vm => vm.StickyButtonSubtitle);
            bindingSet.BindOneWay(StickyButton, (v, value) => v.FirstLineText = value, vm => vm.StickyButtonTitle);
            bindingSet.BindOneWay(StickyButton, (v, value) => v.UpdateBackgroundColor(value), vm => vm.StickyButtonState);
            bindingSet.BindOneWayCanExecute(StickyButton, (v, value) => v.SetEnabled(value), vm => vm.ModifyCommand);
            bindingSet.BindClickIgnoreQuickClick(StickyButton, vm => vm.ModifyCommand);

            // Sell and Buy are both bound two-way to the same Direction property through opposite
            // converters, so selecting either one writes Direction back and the other button
            // follows it; both are enabled only while ReverseCommand can execute.
            bindingSet.BindIsSelected(SellButton, vm => vm.Direction, TradeSideSellToTrueBuyToFalseConverter.Instance, BindingMode.TwoWay);
            bindingSet.BindEnabilityFromCommandExecutability(SellButton, vm => vm.ReverseCommand);
            bindingSet.BindIsSelected(BuyButton, vm => vm.Direction, TradeSideBuyToTrueSellToFalseConverter.Instance, BindingMode.TwoWay);
            bindingSet.BindEnabilityFromCommandExecutability(BuyButton, vm => vm.ReverseCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The colon is added here, not in the string resource.
            PnLHeaderTextView.Text = $"{MobileStrings.NetPL}:";
            DoublePositionButton.Text = MobileStrings.Double;
            ReversePositionButton.Text = MobileStrings.Reverse;
        }

        private TextView PnLTextView => FindViewById<TextView>(Resource.Id.pnlView);
        private TextView PnLHeaderTextView => FindViewById<TextView>(Resource.Id.pnlHeaderView);
        private SizeControlWithHeader SizeControlWithHeader => FindViewById<SizeControlWithHeader>(Resource.Id.SizeControlWithHeader);
        private TextView MarginTextView => FindViewById<TextView>(Resource.Id.marginView);

        private StickyButton StickyButton => FindViewById<StickyButton>(Resource.Id.StickyButton);

        private Button DoublePositionButton => FindViewById<Button>(Resource.Id.doublePositionButton);
        private Button ReversePositionButton => FindViewById<Button>(Resource.Id.reversePositionButton);
        private Button ClosePositionButton => FindViewById<Button>(Resource.Id.closePositionButton);
        private TextView EntryPriceTextView => FindViewById<TextView>(Resource.Id.entryPriceView);
        private TextView BidTextView => FindViewById<TextView>(Resource.Id.bidView);
        private TextView AskTextView => FindViewById<TextView>(Resource.Id.askView);
        private SellSelectableButton SellButton => FindViewById<SellSelectableButton>(Resource.Id.SellButton);
        private BuySelectableButton BuyButton => FindViewById<BuySelectableButton>(Resource.Id.BuyButton);
    }
}
