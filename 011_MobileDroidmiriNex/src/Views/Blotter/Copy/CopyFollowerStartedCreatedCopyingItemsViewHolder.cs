/*
 * Shows one blotter row for a copy follower who started or created copying: title, time, an
 * all-time ROI figure with a chart, investor, environment, investment amount, total live invested
 * funds and a button that leads to the strategy. Views are never stored. Each one is fetched by id
 * whenever its property is read. Localize writes the fixed captions. CreateBindings connects the
 * value views to the view model. OnUpdatePreview copies title and time directly from a given view
 * model without using bindings.
 */
namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    using System;
    using System.Linq.Expressions;
    using Core.Binding.BindingContext;
    using Core.Binding.Core;
    using Converters;
    using Common.Domain.Account;
    using Common.Domain.Copy.Roi;
    using Extensions;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.miriNex.Converters;
    using global::Android.Views;
    using global::Android.Widget;
    using Mobile.LocalizedStrings;
    using Mobile.ViewModels;
    using Mobile.ViewModels.Apps.Blotter.Items.Copy;
    using Views.Apps.CopyApp.RoiChart;
    using CoreBinding.Binding;
    using Mobile.ViewModels.Converters;

    public class CopyFollowerStartedCreatedCopyingItemsViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowerStartedCreatedCopyingItemViewModel>
    {
        protected override int ViewStubResourceId { get; } = 2131231856;

        public CopyFollowerStartedCreatedCopyingItemsViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Each view property runs a new FindViewById lookup on every read, so nothing is cached
        /// between calls.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(2131231853);

        private TextView TitleTextView => FindViewById<TextView>(2131231855);

        private TextView TimeTextView => FindViewById<TextView>(2131231854);

        /// <summary>
        /// The ROI caption, ROI value and chart use the same ids as in the stopped-copying holder,
        /// so both holders reach these views the same way.
        /// </summary>
        private TextView RoiTextView => FindTextViewById(2131231176);

        private TextView RoiValueTextView => FindTextViewById(2131231177);

        private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(2131231175);

        private TextView InvestorTextView => FindTextViewById(2131231816);

        private TextView InvestorValueView => FindTextViewById(2131231817);

        private TextView EnvironmentTextView => FindTextViewById(2131231823);

        private TextView EnvironmentValueTextView => FindTextViewById(2131231824);

        private TextView InvestmentAmountTextView => FindTextViewById(2131231826);

        private TextView InvestmentAmountValueTextView => FindTextViewById(2131231827);

        private TextView TotalLiveInvestedFundsTextView => FindTextViewById(2131231818);

        private TextView TotalLiveInvestedFundsValueTextView => FindTextViewById(2131231819);

        private Button NavigateToStrategyButton => FindViewById<Button>(2131231820);

        /// <summary>
        /// This writes title and time once, straight from the passed view model. CreateBindings
        /// binds the same two properties as well.
        /// </summary>
        protected override void OnUpdatePreview(ICopyFollowerStartedCreatedCopyingItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void Localize()
        {
            base.Localize();

            // The ROI caption is a fixed literal, while the other captions come from
            // MobileStrings. All of them are set after the base class localizes its own views.
            RoiTextView.Text = "ROI";
            InvestorTextView.Text = MobileStrings.Investor;
            EnvironmentTextView.Text = MobileStrings.Environment;
            InvestmentAmountTextView.Text = MobileStrings.InvestmentAmount;
            TotalLiveInvestedFundsTextView.Text = MobileStrings.TotalLiveInvestedFunds;
            NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
        }

        protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowerStartedCreatedCopyingItemViewModel>, ICopyFollowerStartedCreatedCopyingItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // EnvironmentType drives both the icon background and the chart's IsLive flag. The
            // environment text instead reads the separate FollowerEnvironmentType property.
            bindingSet
                .BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(RoiValueTextView, vm => vm.AllTimeTwroiRate, RoiValueInRateToFormattedStringConverter.Instance)
                .BindTextColor(RoiValueTextView, vm => vm.AllTimeTwroiRate, new EquityToColorConverter(RoiValueTextView))
                .BindProperty(BlotterRoiChartCanvasView, v => v.Rois, vm => vm.Rois)
                .BindProperty(BlotterRoiChartCanvasView, v => v.IsLive, vm => vm.EnvironmentType, EnvironmentTypeToIsLiveConverter.Instance)
                .BindText(InvestorValueView, vm => vm.InvestorNickname)
                .BindText(EnvironmentValueTextView, vm => vm.FollowerEnvironmentType, EnvironmentTypeToTextConverter.Instance)
                .BindText(InvestmentAmountValueTextView, vm => vm.InvestmentAmount)
                .BindText(TotalLiveInvestedFundsValueTextView, vm => vm.TotalLiveInvestedFunds)
                .BindClickAndEnability(NavigateToStrategyButton, vm => vm.ShowDetailsCommand);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Asks for a fresh layout of the ROI value text on every attach. The null-conditional
            // skips the request when the lookup finds no view.
            RoiValueTextView?.RequestLayout();
        }

        /// <summary>
        /// Shorthand for base.FindViewById typed as TextView, with no caching or extra checks.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return base.FindViewById<TextView>(id);
        }
    }
}
