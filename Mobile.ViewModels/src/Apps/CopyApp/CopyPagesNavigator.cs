/*
 * Builds and opens two linked pages, one for a strategy and one for an investment. Each Show
 * method first points the shared StrategyProviderContext at the strategy, then creates the tab
 * view models from injected factories and repositories, and navigates last. The pages open each
 * other: the strategy overview opens an investment through ShowDetails, and the investment's
 * performance tab opens its strategy through ShowStrategyProvider. The investment tied to a
 * strategy is found again through a delegate each time the page asks, so the page follows the
 * current follower list.
 */
using System;
using System.Linq;
using Common.Domain.Copy.Equity;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Roi;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.History;
using Common.Domain.Symbols;
using Common.Domain.Trading.Copy;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory;
using Mobile.ViewModels.Apps.CopyApp.Positions;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Description;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp
{
    /// <summary>Opens a strategy's page and an investment's page, with all their tabs.</summary>
    public interface ICopyPagesNavigator : IFollowerDetailsNavigator
    {
        void ShowStrategyProvider(IStrategyProvider strategyProvider);
    }

    /// <summary>
    /// Exported under both interfaces, so code that asks only for IFollowerDetailsNavigator, such
    /// as the investments tab, is served by this class.
    /// </summary>
    [Export(typeof(ICopyPagesNavigator), typeof(IFollowerDetailsNavigator))]
    public sealed class CopyPagesNavigator : ICopyPagesNavigator
    {
        private readonly INavigationService _navigationService;
        private readonly IFollowerRepository _followerRepository;
        private readonly IFollowerPagesFactory _pagesFactory;
        private readonly IStartCopyingViewModelFactory _startCopyingFactory;
        private readonly IFollowerValuesFactory _valuesFactory;
        private readonly IFollowerAllTimeRoiValueSourceFactory _allTimeRoiFactory;
        private readonly IRoiDataSourceFactory _roiDataSourceFactory;
        private readonly IEquityDataSourceFactory _equityDataSourceFactory;
        private readonly IStrategyProviderStatisticRepository _strategyProviderStatistics;
        private readonly IFollowerStatisticRepository _followerStatistics;
        private readonly IStrategyProviderFollowersStatisticService _followersStatisticService;
        private readonly ICopyStrategyProviderPositionRepositoryFactory _positionsFactory;
        private readonly IFactory<ICopyDealsRepository> _dealsFactory;
        /// <summary>
        /// One context serves both pages. Whichever page was opened last decides which strategy it
        /// points at.
        /// </summary>
        private readonly StrategyProviderContext _strategyProviderContext;
        private readonly ISymbolRepository _symbols;
        private readonly IUIThreadDispatcher _uiThread;

        public CopyPagesNavigator(INavigationService navigationService, IFollowerRepository followerRepository, IFollowerPagesFactory pagesFactory,
            IStartCopyingViewModelFactory startCopyingFactory, IFollowerValuesFactory valuesFactory, IFollowerAllTimeRoiValueSourceFactory allTimeRoiFactory,
            IRoiDataSourceFactory roiDataSourceFactory, IEquityDataSourceFactory equityDataSourceFactory,
            IStrategyProviderStatisticRepository strategyProviderStatistics, IFollowerStatisticRepository followerStatistics,
            IStrategyProviderFollowersStatisticService followersStatisticService, ICopyStrategyProviderPositionRepositoryFactory positionsFactory,
            IFactory<ICopyDealsRepository> dealsFactory, StrategyProviderContext strategyProviderContext, ISymbolRepository symbols,
            IUIThreadDispatcher uiThread)
        {
            _navigationService = navigationService;
            _followerRepository = followerRepository;
            _pagesFactory = pagesFactory;
            _startCopyingFactory = startCopyingFactory;
            _valuesFactory = valuesFactory;
            _allTimeRoiFactory = allTimeRoiFactory;
            _roiDataSourceFactory = roiDataSourceFactory;
            _equityDataSourceFactory = equityDataSourceFactory;
            _strategyProviderStatistics = strategyProviderStatistics;
            _followerStatistics = followerStatistics;
            _followersStatisticService = followersStatisticService;
            _positionsFactory = positionsFactory;
            _dealsFactory = dealsFactory;
            _strategyProviderContext = strategyProviderContext;
            _symbols = symbols;
            _uiThread = uiThread;
        }

        /// <summary>The user's investment in the strategy that is not deleted, if any.</summary>
        private IFollower RelatedFollower(IStrategyProvider strategyProvider) =>
            _followerRepository.Followers.FirstOrDefault(f => f.StrategyProvider?.Id == strategyProvider.Id && f.FollowerStatus != FollowerStatus.Deleted);

        /// <summary>
        /// The order of steps matters. The context is set before the ROI, equity, positions and
        /// deals sources are created, and the page is subscribed to follower changes before it is
        /// shown.
        /// </summary>
        public void ShowStrategyProvider(IStrategyProvider strategyProvider)
        {
            // The page's charts, positions and deals are of this strategy.
            _strategyProviderContext.Show(strategyProvider);
            // DepositCurrency and DepositCurrencyDigits are read right away, so Details must not
            // be null here. CreationUtcTime, by contrast, is read only when the statistic asks for
            // it.
            var details = strategyProvider.Details;
            // Statistics span from the strategy's creation time. The second delegate loads them
            // from whatever start the view picks, for this strategy.
            var statistic = new CopyTradeStatisticViewModel(details.DepositCurrency, details.DepositCurrencyDigits, () => details.CreationUtcTime,
                from => _strategyProviderStatistics.GetStatisticAsync(strategyProvider, from, PublicCancellationToken.None));
            // The overview gets the related follower as a delegate, so each call sees the current
            // list. It also gets ShowDetails as the way to open that investment.
            var overview = new StrategyProviderOverviewTabViewModel(
                new RoiCardViewModel(_roiDataSourceFactory.Create(StrategyRoiPeriod.All), _equityDataSourceFactory.Create(), details.IsLive),
                new StrategyProviderTradeStatisticCardViewModel(statistic),
                new StrategyProviderDetailsCardViewModel(strategyProvider),
                new StrategyProviderFollowersCardViewModel(strategyProvider, _followersStatisticService),
                () => RelatedFollower(strategyProvider), ShowDetails);
            // Tab order is overview, description, positions, deals history. Only positions are
            // created for this strategy's id.
            var tabs = new ITabViewModel[]
            {
                overview,
                new StrategyProviderDescriptionTabViewModel(strategyProvider),
                new CopyPositionsTabViewModel(_positionsFactory.Create(strategyProvider.Id), _navigationService, _symbols, _uiThread),
                new CopyDealsHistoryTabViewModel(_dealsFactory.Create(), _navigationService, _symbols, _uiThread),
            };
            // The page calls back into navigation rather than navigating itself. Start copying
            // opens a new start-copying page for this strategy, restart opens the restart page for
            // the given follower, and the menu items come from the pages factory.
            var page = new StrategyProviderDetailsTabbedViewModel(strategyProvider, tabs, () => RelatedFollower(strategyProvider),
                () => _navigationService.Navigate(_startCopyingFactory.Create(strategyProvider)),
                follower => _navigationService.Navigate(_pagesFactory.CreateRestartCopying(follower)),
                _pagesFactory.CreateActionMenuItems);
            // Starting, stopping or restarting the investment in this strategy changes the page's button and menu.
            void OnFollowersChanged()
            {
                // Both the page and its overview show state derived from RelatedFollower, so both
                // must be told.
                page.OnFollowersChanged();
                overview.OnFollowersChanged();
            }
            // Changes to the list, such as adding or removing a follower, reach the page through
            // this subscription.
            _followerRepository.Followers.Changed += OnFollowersChanged;
            // An update to a single follower, such as a status change, is handled like a list
            // change; the follower itself is ignored and RelatedFollower is looked up again.
            _followerRepository.FollowerUpdated += _ => OnFollowersChanged();
            _navigationService.Navigate(page);
        }

        /// <summary>
        /// Used as a callback both by the strategy overview and by the investments tab rows.
        /// </summary>
        public void ShowDetails(IFollower follower)
        {
            // The investment's charts and deals are those of the strategy it copies.
            _strategyProviderContext.Show(follower.StrategyProvider);
            // The currency name and digits are read once, now. The statistic keeps them even if
            // the values change later.
            var values = _valuesFactory.Create(follower);
            // An investment's statistics span from the time copying started rather than from the
            // strategy's creation.
            var statistic = new CopyTradeStatisticViewModel(values.CurrencyName.Value, values.CurrencyDigits.Value, () => follower.StartCopyingUtcDateTime,
                from => _followerStatistics.GetStatisticAsync(follower, from, PublicCancellationToken.None));
            var performance = new FollowerPerformanceTabViewModel(follower,
                new FollowerGeneralCardViewModel(follower, values, _allTimeRoiFactory.Create(follower)),
                new RoiCardViewModel(_roiDataSourceFactory.Create(StrategyRoiPeriod.All), _equityDataSourceFactory.Create(), follower.StrategyProvider?.Details?.IsLive == true),
                new StrategyProviderTradeStatisticCardViewModel(statistic),
                ShowStrategyProvider);
            // An investment page has no positions tab, only performance and deals history.
            var tabs = new ITabViewModel[]
            {
                performance,
                new CopyDealsHistoryTabViewModel(_dealsFactory.Create(), _navigationService, _symbols, _uiThread),
            };
            _navigationService.Navigate(new FollowerDetailsViewModel(follower, _pagesFactory, tabs));
        }
    }
}
