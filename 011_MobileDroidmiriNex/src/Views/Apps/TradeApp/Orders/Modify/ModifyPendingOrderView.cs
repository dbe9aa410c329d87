/*
 * Lets the user change a pending order on a full-screen fragment. CreateBindings connects the
 * on-screen controls to the view model's child view models, its cancel and modify commands, its
 * live quotes and its progress flag. Localize sets the button texts and the limit-range hint.
 * Every control is found by id each time it is read, so both methods depend on View already being
 * inflated.
 */
using System.Linq.Expressions;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Common.Domain.Application;
using Common.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Views.Main;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Modify
{
    public class ModifyPendingOrderView : BaseFullScreenFragment<ModifyPendingOrderViewModel>
    {
        protected override int LayoutId
        {
            get { return 2131427774; }
        }

        protected override void CreateBindings(Android.Views.View view, BindingDescriptionSet<BaseFragment<ModifyPendingOrderViewModel>, ModifyPendingOrderViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each composite control gets its own child view model as its data context, so its
            // internal bindings resolve against that object and not against the page view model.
            bindingSet
                .BindText(PendingOrderDescription, model => model.OrderDescription)
                .BindDataContext(SizeControlWithHeader, vm => vm.SizeViewModelWithDescription)
                .BindDataContext(PendingOrderTakeProfitControl, vm => vm.TakeProfitViewModel)
                .BindDataContext(PendingOrderStopLossControl, vm => vm.StopLossViewModel)
                .BindDataContext(EntryPriceControl, vm => vm.EntryPriceViewModel)
                .BindDataContext(PendingOrderExpiryControl, vm => vm.ExpiryViewModel)
                .BindProperty(EntryPriceControl, "ShowTriggerSide", model => model.IsStopOrStopLimitOrder)
                .BindClickAndEnability(CancelButton, model => model.CancelCommand)
                .BindClickAndEnability(ModifyButton, model => model.ModifyCommand)
                .BindText(BidTextView, vm => vm.SymbolQuotesViewModel.Bid, StringFormatConverter.Instance, MobileStrings.Bid_0)
                .BindText(AskTextView, vm => vm.SymbolQuotesViewModel.Ask, StringFormatConverter.Instance, MobileStrings.Ask_0)
                .BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value)
                .BindVisibility(LimitRangeNumericControl, vm => vm.HasLimitRange)
                .BindWithValidation(LimitRangeNumericControl, vm => vm.LimitRange)
                .BindProperty(LimitRangeNumericControl, v => v.MaxDigitsAfterDot, vm => vm.DigitsInfoViewModel.Value.PointDigits)
                .BindVisibility(SmallProgressBar, vm => vm.IsNeedToShowProgressBar)
                .BindInvertedVisibility(AllOtherContentExceptProgressBar, vm => vm.IsNeedToShowProgressBar);
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);
            CancelButton.Text = MobileStrings.CancelOrder;
            ModifyButton.Text = MobileStrings.Modify;
            // The hidden buttons get the same texts as the visible ones, but no command bindings
            // are made for them here.
            HiddenCancelButton.Text = MobileStrings.CancelOrder;
            HiddenModifyButton.Text = MobileStrings.Modify;
            // The pips word is resolved from RootResolver when the view is localized. For example,
            // "Limit range" with "pips" gives "Limit range (pips)".
            LimitRangeNumericControl.Hint = MobileStrings.LimitRange + " (" + RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural + ")";
        }

        /// <summary>
        /// Like every control property below, this runs FindViewById on each access, so it returns
        /// null-safe results only after the layout has been inflated.
        /// </summary>
        private MaterialIncrementableNumericControl LimitRangeNumericControl => View.FindViewById<MaterialIncrementableNumericControl>(2131232880);

        private TextView ChangeHighLowTextView => View.FindViewById<TextView>(2131232875);

        private TextView AskTextView => View.FindViewById<TextView>(2131232871);

        private TextView BidTextView => View.FindViewById<TextView>(2131232872);

        private PendingOrderExpiryControl PendingOrderExpiryControl => View.FindViewById<PendingOrderExpiryControl>(2131232884);

        private PendingOrderStopLossControl PendingOrderStopLossControl => View.FindViewById<PendingOrderStopLossControl>(2131232887);

        private TextView PendingOrderDescription => View.FindViewById<TextView>(2131232883);

        private SizeControlWithHeader SizeControlWithHeader => View.FindViewById<SizeControlWithHeader>(2131232886);

        private PendingOrderTakeProfitControl PendingOrderTakeProfitControl => View.FindViewById<PendingOrderTakeProfitControl>(2131232888);

        private EntryPriceControl EntryPriceControl => View.FindViewById<EntryPriceControl>(2131232876);

        private Button CancelButton => View.FindViewById<Button>(2131232874);

        private Button ModifyButton => View.FindViewById<Button>(2131232881);

        private Button HiddenCancelButton => View.FindViewById<Button>(2131232878);

        private Button HiddenModifyButton => View.FindViewById<Button>(2131232879);

        private SmallProgressBar SmallProgressBar => View.FindViewById<SmallProgressBar>(2131232885);

        private ConstraintLayout AllOtherContentExceptProgressBar => View.FindViewById<ConstraintLayout>(2131232882);
    }
}
