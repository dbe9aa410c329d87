/*
 * Shows one blotter row for a copy follower who stopped copying: title, time, all-time ROI value
 * and chart, investor, environment and total live invested funds, plus a strategy button. It has
 * no investment-amount views. View properties look up their ids on every read. Localize sets the
 * captions, CreateBindings links values to the view model, and OnUpdatePreview copies only title
 * and time directly.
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

    public class CopyFollowerStoppedCopyingItemViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowerStoppedCopyingItemViewModel>
    {
        protected override int ViewStubResourceId { get; } = 2131231860;

        public CopyFollowerStoppedCopyingItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// These lookups are not cached, so each property read searches the view tree again.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(2131231857);

        private TextView TitleTextView => FindViewById<TextView>(2131231859);

        private TextView TimeTextView => FindViewById<TextView>(2131231858);

        /// <summary>
        /// These three ids match the started/created holder. The investor, environment and funds
        /// ids below are specific to this row.
        /// </summary>
        private TextView RoiTextView => FindTextViewById(2131231176);

        private TextView RoiValueTextView => FindTextViewById(2131231177);

        private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(2131231175);

        private TextView InvestorTextView => FindTextViewById(2131231863);

        private TextView InvestorValueView => FindTextViewById(2131231864);

        private TextView EnvironmentTextView => FindTextViewById(2131231861);

        private TextView EnvironmentValueTextView => FindTextViewById(2131231862);

        private TextView TotalLiveInvestedFundsTextView => FindTextViewById(2131231866);

        private TextView TotalLiveInvestedFundsValueTextView => FindTextViewById(2131231867);

        private Button NavigateToStrategyButton => FindViewById<Button>(2131231865);

        /// <summary>
        /// This sets title and time directly, apart from the bindings that track the same
        /// properties.
        /// </summary>
        protected override void OnUpdatePreview(ICopyFollowerStoppedCopyingItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void Localize()
        {
            base.Localize();

            // Only the ROI caption is a literal string. The other captions are read from
            // MobileStrings after the base class localizes.
            RoiTextView.Text = "ROI";
            InvestorTextView.Text = MobileStrings.Investor;
            EnvironmentTextView.Text = MobileStrings.Environment;
            TotalLiveInvestedFundsTextView.Text = MobileStrings.TotalLiveInvestedFunds;
            NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
        }

        protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowerStoppedCopyingItemViewModel>, ICopyFollowerStoppedCopyingItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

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
                .BindText(TotalLiveInvestedFundsValueTextView, vm => vm.TotalLiveInvestedFunds)
                .BindClickAndEnability(NavigateToStrategyButton, vm => vm.ShowDetailsCommand);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Requests a new layout of the ROI value text whenever the holder is attached. Nothing
            // happens if the lookup returns null.
            RoiValueTextView?.RequestLayout();
        }

        /// <summary>
        /// Wraps base.FindViewById for TextView lookups without adding any logic.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return base.FindViewById<TextView>(id);
        }
    }
}
