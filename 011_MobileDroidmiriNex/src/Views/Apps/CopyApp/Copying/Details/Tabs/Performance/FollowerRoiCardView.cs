/*
 * An Android card view that shows a follower's return either as an ROI chart or as an equity
 * chart, switched by two tab titles with a moving underline. The bound view model's Mode flows one
 * way into CardMode, which moves the underline to tab 0 for Roi and to tab 1 for any other value,
 * including null. Visibility bindings show the ROI chart and its extremum view only in Roi mode
 * and the equity chart only in Equity mode. The underline manager exists only after the view is
 * first attached, so earlier mode changes are stored without animation.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.EquityChart;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine.SelectedTabUnderline;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.RoiChartCard;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.Details.Tabs.Performance
{
    /// <summary>
    /// Registers the class under a fixed Java name so that layout XML can refer to it.
    /// </summary>
    [Register("ctrader." + nameof(FollowerRoiCardView))]
    public sealed class FollowerRoiCardView : BindableView<FollowerRoiCardView, IFollowerRoiCardViewModel>
    {
        /// <summary>
        /// Null until the first Mode value arrives; its numeric value is passed as the previous tab
        /// index when the mode changes.
        /// </summary>
        private RoiCardMode? _cardMode;
        private SelectedTabUnderlineManager _selectedTabUnderlineManager;

        public FollowerRoiCardView(Context context) : base(context, null)
        {
        }

        public FollowerRoiCardView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.view_copy_copying_details_tabs_performance_roi_card;

        [JetBrains.Annotations.UsedImplicitly]
        public RoiCardMode? CardMode
        {
            get => _cardMode;
            set
            {
                // Skips repeated values so that the underline is not animated again to the tab it
                // is already on.
                if (_cardMode == value)
                {
                    return;
                }

                // The new index comes from the mode, so Roi gives 0 and anything else gives 1; the
                // previous index is the raw enum value, or null on the first assignment.
                AnimateTabSelection(value != RoiCardMode.Roi ? 1 : 0, (int?)_cardMode);

                _cardMode = value;
            }
        }

        /// <summary>
        /// Handles only the first layout change after the layout is ready, and places the underline
        /// on the ROI tab.
        /// </summary>
        private void OnLayoutChange(object sender, LayoutChangeEventArgs e)
        {
            // Unsubscribes first so that later layout passes do not move the underline back to tab
            // 0.
            LayoutChange -= OnLayoutChange;

            _selectedTabUnderlineManager?.MoveTo(0, 0);
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // Each period item view model is cast to IRoiPeriodViewModel and wrapped in its own
            // horizontal period view.
            StatisticPeriodItemsView.SetViewFactory((viewModel, context) => new CopyHorizontalStatisticPeriodItemsView(context)
            {
                DataContext = viewModel.CastTo<IRoiPeriodViewModel>()
            });

            // Removed again inside OnLayoutChange, so this subscription lasts for one layout
            // change.
            LayoutChange += OnLayoutChange;
        }

        protected override void CreateBindings(BindingDescriptionSet<FollowerRoiCardView, IFollowerRoiCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindProperty(StatisticPeriodItemsView,
                v => v.ItemsSource,
                vm => vm.StatisticPeriodsList);
            bindingSet.BindDataContext(RoiExtremumView, vm => vm.RoiChartViewModel.ExtremumViewModel);
            bindingSet.BindDataContext(RoiChartView, vm => vm.RoiChartViewModel);
            bindingSet.BindDataContext(EquityChartView, vm => vm.EquityChartWithAxesViewModel);
            // One way only: tab taps go through the select commands below rather than setting
            // CardMode directly.
            bindingSet.BindProperty(this, v => v.CardMode, vm => vm.Mode, BindingMode.OneWay);
            bindingSet.BindClick(RoiTabTitle, vm => vm.SelectRoiCommand);
            bindingSet.BindClick(EquityTabTitle, vm => vm.SelectEquityCommand);

            bindingSet.BindVisibility(RoiChartView, vm => vm.Mode, mode => mode == RoiCardMode.Roi);
            bindingSet.BindVisibility(RoiExtremumView, vm => vm.Mode, mode => mode == RoiCardMode.Roi);
            bindingSet.BindVisibility(EquityChartView, vm => vm.Mode, mode => mode == RoiCardMode.Equity);
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            // Created once and reused when the view is attached again; until then the
            // null-conditional calls skip every underline move.
            _selectedTabUnderlineManager ??= new SelectedTabUnderlineManager(TabsLinearLayout, SelectedTabUnderlineView);
        }

        protected override void Localize()
        {
            base.Localize();

            // Tab titles come from localized strings each time Localize runs.
            RoiTabTitleTextView.Text = MobileStrings.ROI_Percent;
            EquityTabTitleTextView.Text = MobileStrings.Equity;
        }

        private void AnimateTabSelection(int newTabIndex, int? previousTabIndex)
        {
            _selectedTabUnderlineManager?.MoveTo(newTabIndex, previousTabIndex);
        }

        /// <summary>
        /// Each of these properties looks up its view by id on every access instead of caching it.
        /// </summary>
        private View RoiTabTitle => FindViewById<View>(Resource.Id.view_copy_copying_details_tabs_performance_roi_card_roi_tab_title);
        private View EquityTabTitle => FindViewById<View>(Resource.Id.view_copy_copying_details_tabs_performance_roi_card_equity_tab_title);
        private TextView RoiTabTitleTextView => FindViewById<TextView>(Resource.Id.view_copy_copying_details_tabs_performance_roi_card_roi_tab_title_text_view);
        private TextView EquityTabTitleTextView =>FindViewById<TextView>(Resource.Id.view_copy_copying_details_tabs_performance_roi_card_equity_tab_title_text_view);
        private RoiExtremumView RoiExtremumView => FindViewById<RoiExtremumView>(Resource.Id.view_copy_copying_details_tabs_performance_roi_card_extremum_view);
        private ExtendedRoiChartView RoiChartView => FindViewById<ExtendedRoiChartView>(Resource.Id.view_copy_copying_details_tabs_performance_roi_card_roi_chart_view);
        private HorizontalItemsControl StatisticPeriodItemsView => FindViewById<HorizontalItemsControl>(Resource.Id.view_copy_copying_details_tabs_performance_roi_card_statistic_period_items_view);
        private EquityChartView EquityChartView => FindViewById<EquityChartView>(Resource.Id.view_copy_copying_details_tabs_performance_roi_card_equity_chart_view);
        private LinearLayout TabsLinearLayout => FindViewById<LinearLayout>(Resource.Id.view_copy_copying_details_tabs_performance_roi_card_tabs_linear_layout);
        private View SelectedTabUnderlineView => FindViewById<View>(Resource.Id.view_copy_copying_details_tabs_performance_roi_card_selected_tab_underline_view);
    }
}
