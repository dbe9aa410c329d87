/*
 * Full-screen fragment that shows the details of a neutral BBSP target: a header with chart type,
 * symbol and time, conviction, an image, three resistance and three support prices, an update
 * notice and an HTML description. Texts, visibilities and the image are bound to sub view models
 * of the screen view model, while the description is rendered into a WebView. A
 * CommonWebViewClient is attached when the layout is created and detached when it is destroyed,
 * and its PageFinished event hides the progress bar and reveals the main container. Localize fills
 * the static captions.
 */
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.Neutral;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp.Details
{
    public class BbspNeutralTargetDetailsView : BaseFullScreenFragment<IBbspNeutralTargetDetailsScreenViewModel>
    {
        /// <summary>
        /// Created in OnLayoutCreated and unsubscribed in OnLayoutDestroy. OnLayoutDestroy
        /// dereferences this field, so it needs OnLayoutCreated to have run first.
        /// </summary>
        private CommonWebViewClient _webViewClient;
        
        protected override int LayoutId => Resource.Layout.bbsp_target_neutral_details_view;

        /// <summary>
        /// Each of these view properties looks its view up again with FindViewById on every access
        /// rather than caching it.
        /// </summary>
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);
        private View MainContainer => FindViewById<View>(Resource.Id.mainContainer);
        private TextView ChartTypeTextView => FindViewById<TextView>(Resource.Id.chartTypeTextView);
        private TextView UpdatedTextView => FindViewById<TextView>(Resource.Id.updatedTextView);
        private TextView ConvictionTextView => FindViewById<TextView>(Resource.Id.convictionTextView);
        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.symbolNameTextView);
        private TextView UserDateTimeTextView => FindViewById<TextView>(Resource.Id.userDateTimeTextView);
        private TextView TargetTitleTextView => FindViewById<TextView>(Resource.Id.symbolTargetTitleTextView);
        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.imageView);
        private TextView ResistTitleTextView => FindViewById<TextView>(Resource.Id.resistTitleTextView);
        private TextView Resist2TitleTextView => FindViewById<TextView>(Resource.Id.resist2TitleTextView);
        private TextView Resist3TitleTextView => FindViewById<TextView>(Resource.Id.resist3TitleTextView);
        private TextView SupportTitleTextView => FindViewById<TextView>(Resource.Id.supportTitleTextView);
        private TextView Support2TitleTextView => FindViewById<TextView>(Resource.Id.support2TitleTextView);
        private TextView Support3TitleTextView => FindViewById<TextView>(Resource.Id.support3TitleTextView);
        private TextView ResistValueTextView => FindViewById<TextView>(Resource.Id.resistValueTextView);
        private TextView Resist2ValueTextView => FindViewById<TextView>(Resource.Id.resist2ValueTextView);
        private TextView Resist3ValueTextView => FindViewById<TextView>(Resource.Id.resist3ValueTextView);
        private TextView SupportValueTextView => FindViewById<TextView>(Resource.Id.supportValueTextView);
        private TextView Support2ValueTextView => FindViewById<TextView>(Resource.Id.support2ValueTextView);
        private TextView Support3ValueTextView => FindViewById<TextView>(Resource.Id.support3ValueTextView);
        /// <summary>
        /// global:: makes this resolve from the root namespace, because inside
        /// Mobile.Droid.miriNex.Views the simple name WebView refers to the
        /// Mobile.Droid.miriNex.Views.WebView namespace.
        /// </summary>
        private global::Android.Webkit.WebView DetailsWebView => FindViewById<global::Android.Webkit.WebView>(Resource.Id.detailsWebView);
        private TextView UpdatedTitleTextView => FindViewById<TextView>(Resource.Id.updatedTitleTextView);
        private TextView UpdatedDescriptionTextView => FindViewById<TextView>(Resource.Id.updatedDescriptionTextView);
        private TextView SourceTextView => FindViewById<TextView>(Resource.Id.sourceTextView);
        private TextView BbspTextView => FindViewById<TextView>(Resource.Id.bbspTextView);
        private LinearLayout UpdatedViewsContainer => FindViewById<LinearLayout>(Resource.Id.updatedViewsContainer);

        protected override void CreateBindings(View view,
            BindingDescriptionSet<BaseFragment<IBbspNeutralTargetDetailsScreenViewModel>,
                IBbspNeutralTargetDetailsScreenViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // WasUpdated controls both UpdatedTextView and UpdatedViewsContainer, so they appear
            // and disappear together. The description goes to the WebView as HTML, while the
            // update text is bound with links.
            bindingSet
                .BindText(ChartTypeTextView, vm => vm.HeaderViewModel.ChartType)
                .BindText(ConvictionTextView, vm => vm.CommonDetailsViewModel.Conviction)
                .BindVisibility(UpdatedTextView, vm => vm.CommonDetailsViewModel.WasUpdated)
                .BindText(SymbolNameTextView, vm => vm.HeaderViewModel.SymbolTitle)
                .BindText(UserDateTimeTextView, vm => vm.HeaderViewModel.DateTimeString)
                .BindText(TargetTitleTextView, vm => vm.CommonDetailsViewModel.TargetTitle)
                .BindImageFromByteArray(ImageView, vm => vm.CommonDetailsViewModel.ImageData)
                .BindText(ResistValueTextView, vm => vm.PricesViewModel.ResistPrice)
                .BindText(Resist2ValueTextView, vm => vm.PricesViewModel.Resist2Price)
                .BindText(Resist3ValueTextView, vm => vm.PricesViewModel.Resist3Price)
                .BindText(SupportValueTextView, vm => vm.PricesViewModel.SupportPrice)
                .BindText(Support2ValueTextView, vm => vm.PricesViewModel.Support2Price)
                .BindText(Support3ValueTextView, vm => vm.PricesViewModel.Support3Price)
                .BindTextWithLinks(UpdatedDescriptionTextView, vm => vm.CommonDetailsViewModel.DescriptionUpdate)
                .BindVisibility(UpdatedViewsContainer, vm => vm.CommonDetailsViewModel.WasUpdated)
                .BindHtmlContent(DetailsWebView, vm => vm.CommonDetailsViewModel.Description);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            _webViewClient = new CommonWebViewClient();
            // The handler is subscribed before the client is attached to the WebView, so no
            // finished-page event from this client is missed.
            _webViewClient.PageFinished += OnPageFinished;
            DetailsWebView.SetWebViewClient(_webViewClient);
        }

        protected override void OnLayoutDestroy()
        {
            // Unsubscribing removes the client's reference to this fragment's handler, so a client
            // still held by the WebView does not call into a destroyed layout.
            _webViewClient.PageFinished -= OnPageFinished;

            base.OnLayoutDestroy();
        }

        /// <summary>
        /// Runs on every finished page load, and repeated calls set the same states, so the
        /// container stays visible after later loads.
        /// </summary>
        private void OnPageFinished()
        {
            ProgressBar.Visibility = ViewStates.Gone;
            MainContainer.Visibility = ViewStates.Visible;
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The same localized string labels both the short updated indicator and the title of
            // the updated section.
            UpdatedTextView.Text = MobileStrings.BbspTarget_Updated;
            UpdatedTitleTextView.Text = MobileStrings.BbspTarget_Updated;
            // The resist and support captions and the BBSP label are fixed literals, so they read
            // the same in every language, unlike the MobileStrings entries.
            ResistTitleTextView.Text = "Resist";
            Resist2TitleTextView.Text = "Resist2";
            Resist3TitleTextView.Text = "Resist3";
            SupportTitleTextView.Text = "Support";
            Support2TitleTextView.Text = "Support2";
            Support3TitleTextView.Text = "Support3";
            SourceTextView.Text = MobileStrings.BbspTarget_Source;
            BbspTextView.Text = "BBSP";
        }
    }
}
