/*
 * Hosts the performance tab of a copying details screen as a fragment and gives each card view its
 * own child view model from IFollowerPerformanceTabViewModel. The general, ROI and
 * trade-statistics cards are bound without conditions. The strategy provider details card and the
 * link to the related strategy appear only when the view model allows them. Localize sets the two
 * fixed texts.
 */
using Android.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance;
using Core.Binding.BindingContext;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.Details.Tabs.Performance
{
    public sealed class FollowerPerformanceTabView : TabFragment<IFollowerPerformanceTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_follower_performance_tab;

        protected override void CreateBindings(
            View view,
            BindingDescriptionSet<BaseFragment<IFollowerPerformanceTabViewModel>, IFollowerPerformanceTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each card gets its own sub-view-model as data context, so its bindings read from
            // that object and not from the tab's view model.
            bindingSet
                .BindDataContext(General, vm => vm.GeneralCardViewModel)
                .BindDataContext(RoiChart, vm => vm.RoiCardViewModel)
                .BindDataContext(TradesStatistic, vm => vm.TradeStatisticCardViewModel);

            // The details card stays Gone while StrategyProviderDetailsCardViewModel is null and
            // becomes visible once a view model is set.
            bindingSet
                .BindVisibility(Details, vm => vm.StrategyProviderDetailsCardViewModel, NullToGoneNotNullToVisibleConverter.Instance)
                .BindDataContext(Details, vm => vm.StrategyProviderDetailsCardViewModel);

            // The link is Gone unless CanNavigateToRelatedStrategyProvider is true. Tapping it
            // runs NavigateToRelatedStrategyProviderCommand, which also controls whether the link
            // is enabled.
            bindingSet
                .BindVisibility(StrategyDetailsLinkTextView, vm => vm.CanNavigateToRelatedStrategyProvider, TrueToVisibleFalseToGoneConverter.Instance)
                .BindClickAndEnability(StrategyDetailsLinkTextView, vm => vm.NavigateToRelatedStrategyProviderCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            InvestmentStatsTextView.Text = MobileStrings.Copy_InvestmentStats;
            StrategyDetailsLinkTextView.Text = MobileStrings.Copy_GoToStrategy;
        }

        /// <summary>
        /// Each property looks up its view by id on every access, so these ids must exist in
        /// view_follower_performance_tab with matching view types.
        /// </summary>
        private FollowerGeneralCardView General => FindViewById<FollowerGeneralCardView>(Resource.Id.general);

        private FollowerRoiCardView RoiChart => FindViewById<FollowerRoiCardView>(Resource.Id.roi_chart);

        private FollowerTradeStatisticCardView TradesStatistic => FindViewById<FollowerTradeStatisticCardView>(Resource.Id.trade_statistics);

        private StrategyProviderDetailsCardView Details => FindViewById<StrategyProviderDetailsCardView>(Resource.Id.details);

        private TextView InvestmentStatsTextView => FindViewById<TextView>(Resource.Id.investment_stats);

        private TextView StrategyDetailsLinkTextView => FindViewById<TextView>(Resource.Id.strategy_details_link);
    }
}
