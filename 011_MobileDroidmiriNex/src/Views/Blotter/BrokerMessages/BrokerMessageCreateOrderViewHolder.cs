/*
 * Binds one order-creating broker message item to a recycler row: title, time, summary, a
 * clickable layout wired to the details command, and an embedded trade view fed by the item's
 * trade view model. The trade view and a not-applicable label both follow IsSymbolApplicable, one
 * directly and one inverted. The view model's IsInVisibleArea flag tracks window attachment, set
 * when bindings are made and on each attach and detach.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;

namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages
{
    public class BrokerMessageCreateOrderViewHolder : RecyclerViewHolderWithViewStub<IBrokerNewsCreateOrderItemViewModel>
    {
        public BrokerMessageCreateOrderViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override int ViewStubResourceId => 2131231110;

        protected override void OnUpdatePreview(IBrokerNewsCreateOrderItemViewModel viewModel)
        {
        }

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<RecyclerViewHolderWithViewStub<IBrokerNewsCreateOrderItemViewModel>, IBrokerNewsCreateOrderItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(SummaryTextView, vm => vm.Summary)
                .BindClickAndEnability(Layout, vm => vm.ShowDetailsCommand)
                .BindDataContext(AutochartistTradeView, vm => vm.TradeViewModel)
                .BindVisibility(AutochartistTradeView, vm => vm.IsSymbolApplicable)
                .BindInvertedVisibility(SymbolIsNotApplicableTextView, vm => vm.IsSymbolApplicable);

            // Bindings may be made while the row is already attached, so the flag is seeded from
            // the current attach state rather than waiting for the next callback; with no view
            // model there is nothing to update.
            if (ViewModel != null)
                ViewModel.IsInVisibleArea = IsAttachedToWindow;
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Raised only after the base attach work has run.
            if (ViewModel != null)
                ViewModel.IsInVisibleArea = true;
        }

        public override void OnDetachedFromWindow()
        {
            // Lowered before the base detach work runs, so the flag is already false when it does.
            if (ViewModel != null)
                ViewModel.IsInVisibleArea = false;
            base.OnDetachedFromWindow();
        }

        protected override void Localize()
        {
            base.Localize();
            // This label's text comes from the localized strings here, not from a binding.
            SymbolIsNotApplicableTextView.Text = MobileStrings.SymbolIsNotApplicableForTheCurrentTradingAccount;
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access; no view reference is kept
        /// in a field.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(2131231109);
        private TextView TimeTextView => FindViewById<TextView>(2131231108);
        private TextView SummaryTextView => FindViewById<TextView>(2131231106);
        private TextView SymbolIsNotApplicableTextView => FindViewById<TextView>(2131231107);
        private ConstraintLayout Layout => FindViewById<ConstraintLayout>(2131231104);
        private AutochartistTradeView AutochartistTradeView => FindViewById<AutochartistTradeView>(2131231113);
    }
}
