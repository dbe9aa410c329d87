/*
 * Binds one copy-strategy item view model to a recycler row whose layout comes through a view
 * stub. OnUpdatePreview fills only the title and time, Localize writes the fixed labels, and
 * CreateBindings wires the value fields, the details button and the ROI chart to the view model.
 * The environment type drives both the icon's background resource and the chart's IsLive flag.
 * Each child-view property calls FindViewById again on every access.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    public class CopyStrategyItemViewHolder : RecyclerViewHolderWithViewStub<ICopyStrategyItemViewModel>
    {
        protected override int ViewStubResourceId => 2131231182;

        public CopyStrategyItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context) { }

        /// <summary>
        /// Assigns title and time directly from their current values; CreateBindings binds the same
        /// two fields, so later changes come through the bindings.
        /// </summary>
        protected override void OnUpdatePreview(ICopyStrategyItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void Localize()
        {
            // Base labels are set first, then this row's own labels.
            base.Localize();
            // The ROI caption is a fixed string, not taken from the localized strings.
            RoiTextView.Text = "ROI";
            AccountTextView.Text = LocalizedStrings.MobileStrings.Account;
            MinimalInvestmentTextView.Text = LocalizedStrings.MobileStrings.MinInvestment;
            PerformanceFeeTextView.Text = LocalizedStrings.MobileStrings.PerformanceFee;
            ManagementFeeTextView.Text = LocalizedStrings.MobileStrings.ManagementFee;
            VolumeFeeTextView.Text = LocalizedStrings.MobileStrings.VolumeFeeShort;
        }

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyStrategyItemViewModel>, ICopyStrategyItemViewModel> bindingSet)
        {
            // Base bindings go into the same set before this holder's own.
            base.CreateBindings(bindingSet);

            // Demo and Live each map to their own resource id through the copy image converter;
            // any other environment throws inside that converter.
            bindingSet.BindBackgroundResourceId(IconView, vm => vm.ContentViewModel.EnvironmentType, Converters.EnvironmentTypeToCopyImageIdConverter.Instance);
            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet.BindText(ShowDetailsButton, vm => vm.ShowDetailsText);
            bindingSet.BindClickAndEnability(ShowDetailsButton, vm => vm.ShowDetailsCommand);

            bindingSet.BindText(AccountValueView, vm => vm.ContentViewModel.Account);
            bindingSet.BindText(MinimalInvestmentValueTextView, vm => vm.ContentViewModel.MinInvestment);
            // The all-time ROI rate feeds both the formatted text and the text colour. The colour
            // converter is created per holder around RoiValueTextView.
            bindingSet.BindText(RoiValueTextView, vm => vm.ContentViewModel.AllTimeTwroiRate, Mobile.ViewModels.Converters.RoiValueInRateToFormattedStringConverter.Instance);
            bindingSet.BindTextColor(RoiValueTextView, vm => vm.ContentViewModel.AllTimeTwroiRate, new Mobile.Droid.miriNex.Converters.EquityToColorConverter(RoiValueTextView));
            // The format string is the converter parameter; under .NET's percent format, 0.25
            // would read 25.00%.
            bindingSet.BindText(PerformanceFeeValueTextView, vm => vm.ContentViewModel.PerformanceFeeInPercent, Mobile.ViewModels.Converters.DecimalToStringConverter.Instance, "{0:0.00%}");
            bindingSet.BindText(ManagementFeeValueTextView, vm => vm.ContentViewModel.ManagementFeeInPercent, Mobile.ViewModels.Converters.DecimalToStringConverter.Instance, "{0:0.00%}");
            bindingSet.BindText(VolumeFeeValueTextView, vm => vm.ContentViewModel.VolumeFee);

            // The chart gets the ROI series and a flag that the IsLive converter sets true only
            // for Live accounts.
            bindingSet.BindProperty(BlotterRoiChartCanvasView, v => v.Rois, vm => vm.ContentViewModel.Rois);
            bindingSet.BindProperty(BlotterRoiChartCanvasView, v => v.IsLive, vm => vm.ContentViewModel.EnvironmentType, Converters.EnvironmentTypeToIsLiveConverter.Instance);
        }

        ImageView IconView => FindViewById<ImageView>(2131231179);

        private TextView TitleTextView => FindViewById<TextView>(2131231181);
        private TextView TimeTextView => FindViewById<TextView>(2131231180);

        private Button ShowDetailsButton => FindViewById<Button>(2131231191);

        private TextView RoiTextView => FindTextViewById(2131231176);
        private TextView RoiValueTextView => FindTextViewById(2131231177);
        private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(2131231175);
        private TextView AccountTextView => FindTextViewById(2131231183);
        private TextView AccountValueView => FindTextViewById(2131231184);
        private TextView MinimalInvestmentTextView => FindTextViewById(2131231187);
        private TextView MinimalInvestmentValueTextView => FindTextViewById(2131231188);
        private TextView PerformanceFeeTextView => FindTextViewById(2131231189);
        private TextView PerformanceFeeValueTextView => FindTextViewById(2131231190);
        private TextView ManagementFeeTextView => FindTextViewById(2131231185);
        private TextView ManagementFeeValueTextView => FindTextViewById(2131231186);
        private TextView VolumeFeeTextView => FindTextViewById(2131231192);
        private TextView VolumeFeeValueTextView => FindTextViewById(2131231193);

        /// <summary>
        /// Shorthand for FindViewById&lt;TextView&gt;, shared by the label and value properties.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return FindViewById<TextView>(id);
        }
    }
}
