/*
 * Shows the protection tab for an open position, where take-profit and stop-loss are edited next
 * to the entry price, bid and ask. Each protection control gets its own nested view model as data
 * context, and the sticky button sends ModifyCommand. Its caption is set once in Localize, and its
 * second line is hidden after the layout is created, because nothing here binds a subtitle.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
    public class ModifyPositionProtectTabView : TabFragment<IModifyPositionProtectTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.modify_position_protect_tab;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IModifyPositionProtectTabViewModel>, IModifyPositionProtectTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(TakeProfitControl, model => model.TakeProfitViewModel);
            bindingSet.BindDataContext(StopLossControl, model => model.StopLossViewModel);

            // Entry price is read from the tab view model directly, not from a nested position
            // view model as on the main tab.
            bindingSet.BindText(EntryPriceTextView, vm => vm.EntryPrice, StringFormatConverter.Instance, MobileStrings.EntryPrice_0);
            bindingSet.BindText(BidTextView, vm => vm.SymbolInfoViewModel.Bid, StringFormatConverter.Instance, MobileStrings.Bid_0);
            bindingSet.BindText(AskTextView, vm => vm.SymbolInfoViewModel.Ask, StringFormatConverter.Instance, MobileStrings.Ask_0);

            // StickyButtonState feeds two bindings: the background colour, and the enabled flag,
            // which is false only for the Hidden state.
            bindingSet.BindOneWay(StickyButton, (v, value) => v.UpdateBackgroundColor(value), vm => vm.StickyButtonState);
            bindingSet.BindOneWay(StickyButton, (v, value) => v.SetEnabled(value != Mobile.ViewModels.Orders.Modify.Position.StickyButtonState.Hidden), vm => vm.StickyButtonState);
            bindingSet.BindClickIgnoreQuickClick(StickyButton, vm => vm.ModifyCommand);
            // ModifyCommand's CanExecute also drives the enabled state, so the enabled flag has
            // two sources: the state binding above and this command.
            bindingSet.BindEnabilityFromCommandExecutability(StickyButton, vm => vm.ModifyCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            StickyButton.FirstLineText = MobileStrings.ModifyProtection;
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // The button here has a single line; only FirstLineText is ever set on this tab.
            StickyButton.HideSecondLine();
        }

        private ModifyPositionTakeProfitControl TakeProfitControl => FindViewById<ModifyPositionTakeProfitControl>(Resource.Id.TakeProfitControl);
        private ModifyPositionStopLossControl StopLossControl => FindViewById<ModifyPositionStopLossControl>(Resource.Id.StopLossControl);

        private StickyButton StickyButton => FindViewById<StickyButton>(Resource.Id.StickyButton);

        private TextView EntryPriceTextView => FindViewById<TextView>(Resource.Id.EntryPriceTextView);
        private TextView BidTextView => FindViewById<TextView>(Resource.Id.BidTextView);
        private TextView AskTextView => FindViewById<TextView>(Resource.Id.AskTextView);
    }
}
