/*
 * Shows one blotter entry for a copy follower's funds withdrawal, as a recycler item whose layout
 * is inflated into a view stub. OnUpdatePreview writes the title and time straight onto their
 * views. Localize sets the fixed captions. CreateBindings ties each value view, the ROI chart and
 * the strategy button to view-model properties, mostly through converters. The private view
 * properties look up their view by resource id on every access instead of keeping it.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.LocalizedStrings;
using Common.Domain.Account;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    public class CopyFollowerWithdrewFundsItemViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowerWithdrewFundsItemViewModel>
    {
        /// <summary>
        /// Layout inflated into the stub; every id the private view properties look up is expected
        /// to be in this layout.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Layout.BlotterCopyFollowerWithdrewFundsItemView;

        public CopyFollowerWithdrewFundsItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// Copies title and time once from the view model; CreateBindings also binds these same two
        /// values.
        /// </summary>
        protected override void OnUpdatePreview(ICopyFollowerWithdrewFundsItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void Localize()
        {
            base.Localize();

            // The ROI caption is a fixed literal, not a MobileStrings entry, so it reads the same
            // in every language.
            RoiTextView.Text = "ROI";
            InvestorTextView.Text = MobileStrings.Investor;
            EnvironmentTextView.Text = MobileStrings.Environment;
            WithdrawalAmountTextView.Text = MobileStrings.WithdrawalAmount;
            TotalLiveInvestedFundsTextView.Text = MobileStrings.TotalLiveInvestedFunds;
            NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
        }

        protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowerWithdrewFundsItemViewModel>, ICopyFollowerWithdrewFundsItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Two view-model properties each drive more than one view. EnvironmentType sets the
            // icon background and the chart's IsLive flag. AllTimeTwroiRate sets both the ROI text
            // and its colour. The environment value text is the exception: it comes from
            // FollowerEnvironmentType, a separate property. The strategy button's click and
            // enabled state both follow ShowDetailsCommand.
            bindingSet
                .BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(RoiValueTextView, vm => vm.AllTimeTwroiRate, RoiValueInRateToFormattedStringConverter.Instance)
                .BindTextColor(RoiValueTextView, vm => vm.AllTimeTwroiRate, new EquityToColorConverter(RoiValueTextView))
                .BindProperty(BlotterRoiChartCanvasView, (RoiChartCanvasView v) => v.Rois, vm => vm.Rois)
                .BindProperty(BlotterRoiChartCanvasView, (RoiChartCanvasView v) => v.IsLive, vm => vm.EnvironmentType, EnvironmentTypeToIsLiveConverter.Instance)
                .BindText(InvestorValueView, vm => vm.InvestorNickname)
                .BindText(EnvironmentValueTextView, vm => vm.FollowerEnvironmentType, EnvironmentTypeToTextConverter.Instance)
                .BindText(WithdrawalAmountValueTextView, vm => vm.WithdrawalAmount)
                .BindText(TotalLiveInvestedFundsValueTextView, vm => vm.TotalLiveInvestedFunds)
                .BindClickAndEnability(NavigateToStrategyButton, vm => vm.ShowDetailsCommand);
        }

        /// <summary>
        /// Calls the base handler first, then asks for a fresh layout of the ROI value text; the
        /// null-conditional skips this when the view is not found.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            RoiValueTextView?.RequestLayout();
        }

        #region « Private Properties »

        /// <summary>
        /// These properties are not cached, so each read performs a new FindViewById lookup by id.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(Resource.Id.IconView);

        private TextView TitleTextView => FindTextViewById(Resource.Id.TitleTextView);

        private TextView TimeTextView => FindTextViewById(Resource.Id.TimeTextView);

        private TextView RoiTextView => FindTextViewById(Resource.Id.RoiTextView);

        private TextView RoiValueTextView => FindTextViewById(Resource.Id.RoiValueTextView);

        private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.BlotterRoiChartCanvasView);

        private TextView InvestorTextView => FindTextViewById(Resource.Id.InvestorTextView);

        private TextView InvestorValueView => FindTextViewById(Resource.Id.InvestorValueView);

        private TextView EnvironmentTextView => FindTextViewById(Resource.Id.EnvironmentTextView);

        private TextView EnvironmentValueTextView => FindTextViewById(Resource.Id.EnvironmentValueTextView);

        private TextView WithdrawalAmountTextView => FindTextViewById(Resource.Id.WithdrawalAmountTextView);

        private TextView WithdrawalAmountValueTextView => FindTextViewById(Resource.Id.WithdrawalAmountValueTextView);

        private TextView TotalLiveInvestedFundsTextView => FindTextViewById(Resource.Id.TotalLiveInvestedFundsTextView);

        private TextView TotalLiveInvestedFundsValueTextView => FindTextViewById(Resource.Id.TotalLiveInvestedFundsValueTextView);

        private Button NavigateToStrategyButton => FindViewById<Button>(Resource.Id.NavigateToStrategyButton);

        #endregion

        /// <summary>
        /// Shared helper for the many TextView lookups, so each property passes only its resource
        /// id.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return FindViewById<TextView>(id);
        }
    }
}
