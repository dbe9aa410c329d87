/*
 * Full-screen confirmation screen for stopping a copy: it shows the strategy provider's title, an
 * ROI chart, the copying account's equity and the performance and management fees to be charged,
 * with info buttons that open tooltips, a warning and a stop button. Prebind disables the stop
 * button before bindings attach; CreateBindings then wires child views, texts and commands, and
 * Localize fills the fixed captions. Content stays hidden behind a progress bar until the view
 * model reports it is initialised.
 */
using Android.Views;
using Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.StopCopying
{
    public class StopCopyingView : BaseFullScreenFragment<IStopCopyingViewModel>
    {
        /// <summary>
        /// Layout inflated for this fragment; every view id looked up below belongs to it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.stop_copying_view;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IStopCopyingViewModel>, IStopCopyingViewModel> bindingSet)
        {
            // Base bindings are created first; everything below adds to the same set.
            base.CreateBindings(view, bindingSet);
            // The chart and title views get their own child view models as data context instead of
            // this screen's view model; each info button's click and enabled state follow its
            // tooltip command, and the stop-loss warning block is shown only while its flag is
            // set.
            bindingSet.BindDataContext(RoiChartView, vm => vm.ChartViewModel)
                .BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel)
                .BindText(EquityValueString, vm => vm.EquityString)
                .BindClickAndEnability(EquityInfoButton, vm => vm.OpenEquityTooltipCommand)
                .BindText(PerformanceFeeValueString, vm => vm.PerformanceFeeString)
                .BindClickAndEnability(PerformanceFeeInfoButton, vm => vm.OpenPerformanceFeeTooltipCommand)
                .BindText(ManagementFeeValueString, vm => vm.ManagementFeeString)
                .BindClickAndEnability(ManagementFeeFeeInfoButton, vm => vm.OpenManagementFeeTooltipCommand)
                .BindClickAndEnability(StopCopyingButton, vm => vm.StopCopyingCommand)
                .BindVisibility(WarningMessageAboutDeactivateStopLossLayout, vm => vm.IsWarningMessageDeactivateStopLossVisible)
                .BindClickAndEnability(WarningMessageAboutDeactivateStopLossInfoButton, vm => vm.OpenWarningAboutDeactivateEquityStopLossTooltipCommand);

            // IsInitialized drives two opposite bindings: while it is false the progress bar shows
            // and the main container is hidden, and when it turns true they swap, so one replaces
            // the other.
            bindingSet.BindVisibility(MainContainer, vm => vm.IsInitialized)
                .BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);
        }


        /// <summary>
        /// Only fixed captions are set here; values such as equity and fees come from the bindings
        /// above. Base localization runs first.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            EquityCopyTradingAccountTitleTextView.Text = LocalizedStrings.MobileStrings.Copy_EquityCopyTradingAccountTitle;
            FeesToBeChargedTitleTextView.Text = LocalizedStrings.MobileStrings.Copy_FeesToBeChargedTitle;
            EquityTitleTextView.Text = LocalizedStrings.MobileStrings.EquityColon;
            PerformanceFeeTitleTextView.Text = LocalizedStrings.MobileStrings.PerformanceFeeColon;
            ManagementFeeTitleTextView.Text = LocalizedStrings.MobileStrings.ManagementFeeColon;
            WarningTitleTextView.Text = LocalizedStrings.MobileStrings.Copy_CloseWarningTitle;
            WarningMessageTextView.Text = LocalizedStrings.MobileStrings.Copy_CloseWarningText;
            StopCopyingButton.Text = LocalizedStrings.MobileStrings.Stop_Copying;
            WarningMessageAboutDeactivateStopLossTextView.Text = LocalizedStrings.MobileStrings.YourEquityStopLossWillBeRemoved;
        }

        /// <summary>
        /// Runs before the bindings: the stop button starts disabled, so it cannot be tapped before
        /// BindClickAndEnability ties its enabled state to StopCopyingCommand. The base result is
        /// ignored and LoadFromInlineFragmentAndBind is returned in its place.
        /// </summary>
        public override BindMode Prebind(IStopCopyingViewModel viewModel)
        {
            base.Prebind(viewModel);
            StopCopyingButton.Enabled = false;
            return BindMode.LoadFromInlineFragmentAndBind;
        }


        /// <summary>
        /// Each property below calls FindViewById on every access rather than caching the result.
        /// </summary>
        private RoiChartView RoiChartView => FindViewById<RoiChartView>(Resource.Id.roi_chart_view);
        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.title_view);
        private TextView EquityCopyTradingAccountTitleTextView => FindViewById<TextView>(Resource.Id.equity_copy_trading_account_title_textView);
        private TextView FeesToBeChargedTitleTextView => FindViewById<TextView>(Resource.Id.fees_to_be_charged_title_textView);
        private TextView EquityTitleTextView => FindViewById<TextView>(Resource.Id.equity_title_textView);
        private TextView EquityValueString => FindViewById<TextView>(Resource.Id.equity_value_textView);
        private ImageView EquityInfoButton => FindViewById<ImageView>(Resource.Id.equity_info_button);
        private TextView PerformanceFeeTitleTextView => FindViewById<TextView>(Resource.Id.performance_fee_title_textView);
        private TextView PerformanceFeeValueString => FindViewById<TextView>(Resource.Id.performance_fee_value_textView);
        private ImageView PerformanceFeeInfoButton => FindViewById<ImageView>(Resource.Id.performance_fee_info_button);
        private TextView ManagementFeeTitleTextView => FindViewById<TextView>(Resource.Id.management_fee_title_textView);
        private TextView ManagementFeeValueString => FindViewById<TextView>(Resource.Id.management_fee_value_textView);
        private ImageView ManagementFeeFeeInfoButton => FindViewById<ImageView>(Resource.Id.management_fee_info_button);
        private TextView WarningTitleTextView => FindViewById<TextView>(Resource.Id.warning_title_textView);
        private TextView WarningMessageTextView => FindViewById<TextView>(Resource.Id.warning_message_textView);
        private Button StopCopyingButton => FindViewById<Button>(Resource.Id.stop_copying_button);
        private TextView WarningMessageAboutDeactivateStopLossTextView => FindViewById<TextView>(Resource.Id.warning_message_about_deactivate_stoploss_textView);
        private ImageView WarningMessageAboutDeactivateStopLossInfoButton => FindViewById<ImageView>(Resource.Id.warning_message_about_deactivate_stoploss_info_button);
        private FrameLayout WarningMessageAboutDeactivateStopLossLayout => FindViewById<FrameLayout>(Resource.Id.warning_message_about_deactivate_stoploss_layout);
        private LinearLayout MainContainer => FindViewById<LinearLayout>(Resource.Id.stopCopyingMainContainer);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);
    }
}
