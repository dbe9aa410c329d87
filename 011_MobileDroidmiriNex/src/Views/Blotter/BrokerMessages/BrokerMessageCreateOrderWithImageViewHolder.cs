/*
 * Shows an order-creating broker message with an image in a recycler row, binding the same text,
 * click, trade-view and not-applicable wiring as the plain order-creation holder plus an image and
 * its loading indicator. The image comes from a byte array on the item's image view model, and a
 * progress bar stands in while those bytes are absent. As in the plain holder, IsInVisibleArea is
 * seeded when bindings are made and then raised on attach and lowered on detach.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;

namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages
{
    public class BrokerMessageCreateOrderWithImageViewHolder : RecyclerViewHolderWithViewStub<IBrokerNewsCreateOrderItemViewModel>
    {
        public BrokerMessageCreateOrderWithImageViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override int ViewStubResourceId => 2131231124;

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
                .BindImageFromByteArray(ImageView, vm => vm.ImageViewModel.Image)
                .BindVisibility(ImageProgressBar, vm => vm.ImageViewModel.Image, image => image.IsNullOrEmpty())
                .BindDataContext(AutochartistTradeView, vm => vm.TradeViewModel)
                .BindVisibility(AutochartistTradeView, vm => vm.IsSymbolApplicable)
                .BindInvertedVisibility(SymbolIsNotApplicableTextView, vm => vm.IsSymbolApplicable);

            // Seeds the flag from the current attach state, since the row may already be attached
            // when bindings are created; skipped when there is no view model.
            if (ViewModel != null)
                ViewModel.IsInVisibleArea = IsAttachedToWindow;
        }
        
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Set after the base attach work, mirroring the plain holder.
            if (ViewModel != null)
                ViewModel.IsInVisibleArea = true;
        }

        public override void OnDetachedFromWindow()
        {
            // Cleared before the base detach work runs.
            if (ViewModel != null)
                ViewModel.IsInVisibleArea = false;
            base.OnDetachedFromWindow();
        }

        protected override void Localize()
        {
            base.Localize();
            // The not-applicable label gets its text from the localized strings instead of a
            // binding.
            SymbolIsNotApplicableTextView.Text = MobileStrings.SymbolIsNotApplicableForTheCurrentTradingAccount;
        }

        private TextView TitleTextView => FindViewById<TextView>(2131231123);
        private TextView TimeTextView => FindViewById<TextView>(2131231122);
        private TextView SummaryTextView => FindViewById<TextView>(2131231121);
        private ImageView ImageView => FindViewById<ImageView>(2131231118);
        private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(2131231117);
        /// <summary>
        /// The not-applicable label and the trade view use the same ids as in the plain
        /// order-creation holder, while the title, time, summary, image and layout views use ids of
        /// their own.
        /// </summary>
        private TextView SymbolIsNotApplicableTextView => FindViewById<TextView>(2131231107);
        private ConstraintLayout Layout => FindViewById<ConstraintLayout>(2131231119);
        private AutochartistTradeView AutochartistTradeView => FindViewById<AutochartistTradeView>(2131231113);
    }
}
