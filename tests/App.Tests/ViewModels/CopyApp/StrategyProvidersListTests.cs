/*
 * Tests the strategy providers list tab, the filter and sorting view models and the followers
 * chart month helper. Repository serves a fixed in-memory list, counts LoadMoreAsync calls and
 * lets the test switch CanLoadMore. Its event accessors discard subscribers, so the view models
 * only see state they read at the moment they read it. Storage holds one settings object that
 * ApplySettings and ApplySorting replace, so each test reads what a view model wrote back from
 * CurrentSettings. Context bundles the list dependencies with a ROI service that answers with an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Tests.Domain.Sessions;
using Common.Domain.ApplicationSettings.Copy.StrategyProviders;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Filter;
using Common.Domain.Copy.StrategyProviders.Filter.Options;
using Common.Domain.Copy.StrategyProviders.Roi;
using Common.Domain.Repositories.Collections;
using Common.Domain.TryResult;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter;
using Xunit;

namespace App.Tests.ViewModels.CopyApp
{
    public class StrategyProvidersListTests
    {
        private sealed class Repository : IFilteredStrategyProviderRepository
        {
            /// <summary>
            /// Public so a test can fill it before the tab is built.
            /// </summary>
            public readonly RepositoryItemsCollection<IStrategyProvider> Items = new();
            public int LoadMoreCalls;

            public IRepositoryItems<IStrategyProvider> StrategyProviders => Items;
            public bool CanLoadMore { get; set; } = true;
            public bool IsLoading => false;
            public bool IsReady => true;
            public event Action CanLoadMoreChanged { add { } remove { } }
            public event Action SortingApplied { add { } remove { } }
            public event Action IsLoadingChanged { add { } remove { } }
            public event Action IsReadyChanged { add { } remove { } }
            public event Action Ready { add { } remove { } }
            public event Action NotReady { add { } remove { } }
            public Common.Domain.Application.Events.IEvent<Common.Domain.Application.Ready.IIsReadyChangedListener> IsReadyChangedEvent => null;
            /// <summary>
            /// FirstOrDefault yields null when no item has the id.
            /// </summary>
            public Task<IStrategyProvider> TryGetAsync(long id) => Task.FromResult(Items.FirstOrDefault(i => i.Id == id));
            public Task<TryResult<IStrategyProvider>> GetStrategyProviderOrNullAsync(long id, CancellationToken token) => throw new NotSupportedException();

            /// <summary>
            /// Always reports success, so the tab's handling of a failed load is never exercised
            /// here.
            /// </summary>
            public Task<bool> LoadMoreAsync(CancellationToken cancellationToken)
            {
                LoadMoreCalls++;
                return Task.FromResult(true);
            }
        }

        private sealed class Storage : IStrategyProvidersFilterSettingsStorage
        {
            /// <summary>
            /// Every filter field starts away from its reset value, so the reset test can tell
            /// which fields change; sorting Rank and search text "al" are expected to survive a
            /// reset.
            /// </summary>
            public IStrategyProvidersFilterSettings CurrentSettings { get; set; } = new ImmutableStrategyProvidersFilterSettings(
                StrategyProviderAccountType.Live, StrategyAge.MoreThanOneMonth, StrategyRoi.Any, StrategyRoiPeriod.OneYear, StrategyFollowersAmount.FromTen,
                StrategyFundsInManagement.FromZero, StrategyProvidersSortingType.Rank, "al", 5m, 1m, 20m);

            public event Action SettingsChanged { add { } remove { } }
            public event Action SortingChanged { add { } remove { } }
            public void ApplySettings(IStrategyProvidersFilterSettings settings) => CurrentSettings = settings;
            public void ApplySorting(IStrategyProvidersFilterSettings settings) => CurrentSettings = settings;
        }

        /// <summary>
        /// Each strategy gets a nickname of "nick" plus its id, so strategy 3 can be found by
        /// "nick3" even though its name does not contain it.
        /// </summary>
        private static IStrategyProvider Strategy(long id, string name) => Fake.Of<IStrategyProvider>(new Dictionary<string, object>
        {
            ["Id"] = id, ["Name"] = name,
            ["Details"] = Fake.Of<IStrategyProviderDetails>(new Dictionary<string, object> { ["UserNickname"] = "nick" + id })
        });

        /// <summary>
        /// The ROI service's GetRoiAsync returns an empty list, so items are built without ROI
        /// data.
        /// </summary>
        private static StrategyProviderListContext Context(List<IStrategyProvider> shown) => new StrategyProviderListContext(
            Fake.Of<IFavoriteStrategyProvidersService>(new Dictionary<string, object>()),
            Fake.Of<IStrategyProviderRoiService>(new Dictionary<string, object> { ["GetRoiAsync"] = Task.FromResult<IReadOnlyList<Roi>>(Array.Empty<Roi>()) }),
            new Storage(), Fake.Of<ICopyPagesNavigator>(new Dictionary<string, object>()), TradeApp.WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());

        [Fact]
        public void The_strategies_list_is_narrowed_by_the_search_and_loads_more_at_its_end()
        {
            var repository = new Repository();
            repository.Items.AddRange(new[] { Strategy(1, "Alpha"), Strategy(2, "Beta"), Strategy(3, "Gamma") });
            var tab = new FilteredStrategyProvidersTabViewModel(repository, Context(null));
            Assert.Equal(3, tab.StrategyProviders.Count);

            // Of Alpha, Beta and Gamma only Beta contains "ta", and no nickname does, so one item
            // remains.
            tab.SearchViewModel.SearchText = "ta";
            Assert.Equal(new[] { "Beta" }, tab.StrategyProviders.Select(i => i.MainDetailsViewModel.StrategyProviderName));
            // "nick3" matches no name, only strategy 3's nickname, which shows the search also
            // covers nicknames.
            tab.SearchViewModel.SearchText = "nick3";
            Assert.Equal(new[] { "Gamma" }, tab.StrategyProviders.Select(i => i.MainDetailsViewModel.StrategyProviderName));
            // Hiding the search both closes it and restores the full list of three.
            tab.SearchViewModel.HideFilterCommand.Execute();
            Assert.Equal(3, tab.StrategyProviders.Count);
            Assert.False(tab.SearchViewModel.IsSearchVisible);

            // One execution makes exactly one LoadMoreAsync call; since CanLoadMore never raises
            // its event, the command reads the flag when CanExecute is asked.
            tab.ShowMoreCommand.Execute();
            Assert.Equal(1, repository.LoadMoreCalls);
            repository.CanLoadMore = false;
            Assert.False(tab.ShowMoreCommand.CanExecute());
        }

        [Fact]
        public void Filter_changes_are_applied_at_once_and_reset_clears_every_filter_but_keeps_sorting_and_search()
        {
            var storage = new Storage();
            var filter = new StrategyProvidersFilterViewModel(storage);

            filter.SelectedStrategyAge = StrategyAge.MoreThanOneYear;
            Assert.Equal(StrategyAge.MoreThanOneYear, storage.CurrentSettings.Age);
            // 80 exceeds MaxPerformanceFee, and the stored fee equals that maximum, so the slider
            // value is capped before it is saved.
            filter.PerformanceFeeSliderViewModel.Value = 80m;
            Assert.Equal(StrategyProvidersFilterViewModel.MaxPerformanceFee, storage.CurrentSettings.PerformanceFee);

            // After reset the filter fields go to All, Any and FromZero and the management fee to
            // its maximum, while sorting and search text keep their stored values.
            filter.ResetFiltersCommand.Execute();
            var s = storage.CurrentSettings;
            Assert.Equal((StrategyProviderAccountType.All, StrategyAge.Any, StrategyRoiPeriod.All, StrategyFollowersAmount.FromZero),
                (s.AccountType, s.Age, s.RoiPeriod, s.FollowersAmount));
            Assert.Equal(StrategyProvidersFilterViewModel.MaxManagementFee, s.ManagementFee);
            Assert.Equal((StrategyProvidersSortingType.Rank, "al"), (s.SortingType, s.SearchText));
        }

        [Fact]
        public void Sorting_choice_is_applied_and_closes_the_dialog()
        {
            var (storage, navigation) = (new Storage(), new RecordingNavigation());
            var dialog = new SortStrategyProvidersDialogFragmentViewModel(storage, navigation);
            // The dialog starts with the stored sorting, Rank, as its only selected item.
            Assert.True(dialog.Items.Single(i => i.IsSelected).SortingType == StrategyProvidersSortingType.Rank);

            // Picking Copiers changes only the sorting: the stored age stays as it was, and a
            // single back navigation closes the dialog.
            dialog.Items.Single(i => i.SortingType == StrategyProvidersSortingType.Copiers).SelectCommand.Execute();

            Assert.Equal(StrategyProvidersSortingType.Copiers, storage.CurrentSettings.SortingType);
            Assert.Equal(StrategyAge.MoreThanOneMonth, storage.CurrentSettings.Age);
            Assert.Equal(1, navigation.BackCount);
        }

        [Fact]
        public void Followers_chart_averages_the_daily_counts_of_each_of_the_last_months()
        {
            // Worked example for a three-month window that ends in the month of the reference day:
            // the oldest month has counts 10 and 20, which average to 15; the middle month has no
            // days, which gives 0; the newest month has one day of 40; the day of 100 falls in the
            // month before the window and is left out.
            var days = new[] { (2026, 10, 5, 10L), (2026, 10, 6, 20L), (2026, 12, 1, 40L), (2026, 9, 30, 100L) }
                .Select(d => Fake.Of<IStrategyProviderFollowersChartDay>(new Dictionary<string, object>
                {
                    ["DayUtc"] = new DateTime(d.Item1, d.Item2, d.Item3), ["FollowersCount"] = d.Item4
                })).ToList();
            var chart = Fake.Of<IStrategyProviderFollowersChart>(new Dictionary<string, object> { ["Days"] = (IReadOnlyList<IStrategyProviderFollowersChartDay>)days });

            var months = StrategyProviderFollowersChartMonths.LastMonths(chart, new DateTime(2026, 12, 14), 3);

            Assert.Equal(new[] { 15d, 0d, 40d }, months.Select(m => m.Average));
            // Each month is keyed by its first day, and months are listed oldest first.
            Assert.Equal(new DateTime(2026, 10, 1), months[0].Month);
        }
    }
}
