/*
 * Shows a full-screen detail page for a long/short target. CreateBindings connects header,
 * conviction, price, image, trade, update and description views to sub-view-models of the screen
 * view model. The description is HTML rendered in a web view. A CommonWebViewClient, created in
 * OnLayoutCreated and detached in OnLayoutDestroy, raises PageFinished, and that event replaces
 * the progress bar with the main container. Localize fills the static labels, and every view is
 * fetched through a property that calls FindViewById again on each read.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort;
using Android.Webkit;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp.Details
{
    public class BbspLongShortTargetDetailsView : BaseFullScreenFragment<IBbspLongShortTargetDetailsScreenViewModel>
    {
        /// <summary>
        /// Kept as a field so OnLayoutDestroy can remove the handler from the same instance that
        /// OnLayoutCreated subscribed to.
        /// </summary>
        private CommonWebViewClient _webViewClient;

        protected override int LayoutId => 2131427388;

        /// <summary>
        /// Base bindings are applied first; the two chains below only add bindings for this
        /// screen's own views.
        /// </summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IBbspLongShortTargetDetailsScreenViewModel>, IBbspLongShortTargetDetailsScreenViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(ChartTypeTextView, vm => vm.HeaderViewModel.ChartType)
                      .BindText(ConvictionTextView, vm => vm.CommonDetailsViewModel.Conviction)

                      .BindVisibility(UpdatedTextView, vm => vm.CommonDetailsViewModel.WasUpdated)
                      .BindText(SymbolNameTextView, vm => vm.HeaderViewModel.SymbolTitle)
                      .BindText(UserDateTimeTextView, vm => vm.HeaderViewModel.DateTimeString)
                      .BindText(TargetTitleTextView, vm => vm.CommonDetailsViewModel.TargetTitle)
                      .BindText(PriceAndPipsTextView, vm => vm.EstimatedProfitViewModel.Value);

            // PriceAndPipsTextView is bound twice from the same Value: its text in the chain
            // above, and here its visibility through NullToGoneNotNullToVisibleConverter.
            bindingSet.BindVisibility(PriceAndPipsTextView, vm => vm.EstimatedProfitViewModel.Value, NullToGoneNotNullToVisibleConverter.Instance)

                      .BindImageFromByteArray(ImageView, vm => vm.CommonDetailsViewModel.ImageData)
                      .BindDataContext(TargetTradeView, vm => vm.TradeViewModel)

                      .BindText(EntryValueTextView, vm => vm.PricesViewModel.EntryPrice)
                      .BindText(TargetPriceValueTextView, vm => vm.PricesViewModel.TargetPrice)

                      .BindText(MaxTargetValueTextView, vm => vm.PricesViewModel.MaxTargetPrice)
                      .BindText(MinTargetValueTextView, vm => vm.PricesViewModel.MinTargetPrice)
                      .BindText(AlternativeTargetValueTextView, vm => vm.PricesViewModel.AlternativeTargetPrice)

                      .BindText(ConfirmationValueTextView, vm => vm.PricesViewModel.ConfirmationPrice)
                      .BindText(PivotValueTextView, vm => vm.PricesViewModel.PivotPrice)

                      .BindTextWithLinks(UpdatedDescriptionTextView, vm => vm.CommonDetailsViewModel.DescriptionUpdate)
                      .BindVisibility(UpdatedViewsContainer, vm => vm.CommonDetailsViewModel.WasUpdated)
                      .BindHtmlContent(DetailsWebView, vm => vm.CommonDetailsViewModel.Description);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The handler is subscribed before the client is attached to DetailsWebView. A
            // finished-page event reported through this client therefore always has a handler.
            _webViewClient = new CommonWebViewClient();
            _webViewClient.PageFinished += OnPageFinished;

            DetailsWebView.SetWebViewClient(_webViewClient);
        }

        protected override void OnLayoutDestroy()
        {
            // Removes the OnLayoutCreated handler, so the client no longer holds a reference back
            // to this fragment once the layout is torn down.
            _webViewClient.PageFinished -= OnPageFinished;

            base.OnLayoutDestroy();
        }

        /// <summary>
        /// Hides the loading indicator and reveals the content. It runs on every PageFinished, and
        /// repeated calls only set the same states again.
        /// </summary>
        private void OnPageFinished()
        {
            ProgressBar.Visibility = ViewStates.Gone;

            MainContainer.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Labels mix localized resources with fixed literals; the same Updated string serves both
        /// the small updated label and the update section's title.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            UpdatedTextView.Text = MobileStrings.BbspTarget_Updated;
            UpdatedTitleTextView.Text = MobileStrings.BbspTarget_Updated;

            EntryTitleTextView.Text = "Entry";
            TargetPriceTitleTextView.Text = "Target";
            MaxTargetTitleTextView.Text = "Max target";
            MinTargetTitleTextView.Text = "Min target";
            AlternativeTargetTitleTextView.Text = "Alternative target";
            ConfirmationTitleTextView.Text = "Confirmation";
            PivotTitleTextView.Text = "Pivot";
            SourceTextView.Text = MobileStrings.BbspTarget_Source;
            BbspTextView.Text = "BBSP";
        }

        /// <summary>
        /// Each accessor calls FindViewById again on every read, with no caching, so each use in
        /// CreateBindings, Localize or OnPageFinished performs a fresh lookup.
        /// </summary>
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(2131230962);

        private View MainContainer => FindViewById<View>(2131230954);

        private TextView ChartTypeTextView => FindViewById<TextView>(2131230946);
        private TextView UpdatedTextView => FindViewById<TextView>(2131230970);
        private TextView ConvictionTextView => FindViewById<TextView>(2131230949);
        private TextView SymbolNameTextView => FindViewById<TextView>(2131230964);
        private TextView UserDateTimeTextView => FindViewById<TextView>(2131230973);
        private TextView TargetTitleTextView => FindViewById<TextView>(2131230967);
        private TextView PriceAndPipsTextView => FindViewById<TextView>(2131230961);
        private ImageView ImageView => FindViewById<ImageView>(2131230953);
        private TargetTradeView TargetTradeView => FindViewById<TargetTradeView>(2131230968);
        private TextView EntryTitleTextView => FindViewById<TextView>(2131230951);
        private TextView TargetPriceTitleTextView => FindViewById<TextView>(2131230965);
        private TextView MaxTargetTitleTextView => FindViewById<TextView>(2131230955);
        private TextView MinTargetTitleTextView => FindViewById<TextView>(2131230957);
        private TextView AlternativeTargetTitleTextView => FindViewById<TextView>(2131230943);
        private TextView ConfirmationTitleTextView => FindViewById<TextView>(2131230947);
        private TextView PivotTitleTextView => FindViewById<TextView>(2131230959);
        private TextView EntryValueTextView => FindViewById<TextView>(2131230952);
        private TextView TargetPriceValueTextView => FindViewById<TextView>(2131230966);
        private TextView MaxTargetValueTextView => FindViewById<TextView>(2131230956);
        private TextView MinTargetValueTextView => FindViewById<TextView>(2131230958);
        private TextView AlternativeTargetValueTextView => FindViewById<TextView>(2131230944);
        private TextView ConfirmationValueTextView => FindViewById<TextView>(2131230948);
        private TextView PivotValueTextView => FindViewById<TextView>(2131230960);
        /// <summary>
        /// Written with its full name so it is not resolved to the Views.WebView namespace imported
        /// above and nested beside this code's namespace.
        /// </summary>
        private Android.Webkit.WebView DetailsWebView => FindViewById<Android.Webkit.WebView>(2131230950);
        private TextView UpdatedTitleTextView => FindViewById<TextView>(2131230971);
        private TextView UpdatedDescriptionTextView => FindViewById<TextView>(2131230969);
        private TextView SourceTextView => FindViewById<TextView>(2131230963);
        private TextView BbspTextView => FindViewById<TextView>(2131230945);
        /// <summary>
        /// Typed as LinearLayout, and its visibility is driven by WasUpdated in CreateBindings.
        /// </summary>
        private LinearLayout UpdatedViewsContainer => FindViewById<LinearLayout>(2131230972);
    }
}
