/*
 * Shows the overview tab of a strategy provider's details. It binds four cards to the matching
 * child view models of the tab view model: ROI, trade statistics, details and followers. It also
 * binds a link to the related investment and sets the static localized captions.
 */
namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

using Android.Content;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Converters;
using Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using static Mobile.LocalizedStrings.MobileStrings;

public class StrategyProviderOverviewTabView : TabFragment<IStrategyProviderOverviewTabViewModel>
{
    private StrategyProviderRoiCardView RoiChart => FindViewById<StrategyProviderRoiCardView>(Resource.Id.roiChart);

    private StrategyProviderTradeStatisticCardView TradesStatistic =>
        FindViewById<StrategyProviderTradeStatisticCardView>(Resource.Id.strategyProviderTradeStatisticCard);

    private StrategyProviderDetailsCardView Details =>
        FindViewById<StrategyProviderDetailsCardView>(Resource.Id.detailsCard);

    private StrategyProviderFollowersCardView Followers =>
        FindViewById<StrategyProviderFollowersCardView>(Resource.Id.followersCard);

    private TextView StrategyStatsTextView => FindViewById<TextView>(Resource.Id.strategyStatsTextView);

    private TextView InvestorDetailsLinkTextView => FindViewById<TextView>(Resource.Id.investorDetailsLinkTextView);

    protected override int LayoutId => Resource.Layout.copy_pro_main_overview_tab_layout;

    protected override void CreateBindings(Android.Views.View view,
        BindingDescriptionSet<BaseFragment<IStrategyProviderOverviewTabViewModel>, IStrategyProviderOverviewTabViewModel>
            bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // Each card gets its own sub view model as data context, so the card's internal bindings
        // resolve against that child object.
        bindingSet.BindDataContext(RoiChart, vm => vm.RoiCardViewModel);
        bindingSet.BindDataContext(TradesStatistic, vm => vm.TradeStatisticCardViewModel);
        bindingSet.BindDataContext(Details, vm => vm.DetailsCardViewModel);
        bindingSet.BindDataContext(Followers, vm => vm.FollowersCardViewModel);
        // The link is shown only when CanNavigateToRelatedFollower is true and is gone otherwise.
        // Clicking it runs NavigateToRelatedFollowerCommand, with the link's enabled state bound
        // to that same command.
        bindingSet.BindVisibility(InvestorDetailsLinkTextView,
                vm => vm.CanNavigateToRelatedFollower,
                TrueToVisibleFalseToGoneConverter.Instance)
            .BindClickAndEnability(InvestorDetailsLinkTextView, vm => vm.NavigateToRelatedFollowerCommand);
    }

    protected override void Localize(View view)
    {
        base.Localize(view);

        // These captions are fixed localized strings set once during localization, not bindings.
        StrategyStatsTextView.Text = Copy_StrategyStats;
        InvestorDetailsLinkTextView.Text = GoToInvestmentWithRightArrow;
    }
}
