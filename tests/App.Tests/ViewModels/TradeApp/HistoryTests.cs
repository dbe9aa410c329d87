/*
 * Exercises the trade history screens over an in-memory deal collection, an in-memory filter store
 * and a date range fake whose period begins at PeriodStart. The main and per-symbol history tabs
 * read deals from the same collection through the repository fake. They keep only the deals the
 * range service accepts and sort them by the settings held in the store. Deal rows open details
 * screens through navigation. Those screens are built by Details, which passes itself in, so one
 * details screen can open the details of other deals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Deals;
using Common.Domain.Repositories.Collections;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Trade.History;
using Common.Domain.Traders;
using Common.Domain.Trading.Deals;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Services.Navigation;
using Xunit;

namespace App.Tests.ViewModels.TradeApp
{
    public class HistoryTests
    {
        /// <summary>Keeps the filters in memory, as the history screens change them.</summary>
        private sealed class SettingsStorage : IHistoryFilterSettingsStorage
        {
            public IHistoryFilterSymbolSettings CurrentAllSymbolsSettings { get; private set; } = HistoryFilterSymbolSettings.Default;
            public readonly Dictionary<string, IHistoryFilterSymbolSettings> BySymbol = new Dictionary<string, IHistoryFilterSymbolSettings>();
            public bool IsAllSymbolsSettingsDefault => CurrentAllSymbolsSettings.IsDefault();
            /// <summary>
            /// A symbol with no stored entry falls back to the default settings, so every symbol
            /// starts out at the defaults.
            /// </summary>
            public IHistoryFilterSymbolSettings GetCurrentSettingsForSymbol(string symbolName) => BySymbol.TryGetValue(symbolName, out var s) ? s : HistoryFilterSymbolSettings.Default;
            public event Action<string> SortingChangedForSymbol;
            public event Action SortingChangedForAll;
            public event Action<string> PeriodChangedForSymbol { add { } remove { } }
            public event Action PeriodChangedForAll { add { } remove { } }
            public void ApplySettings(IHistoryFilterSymbolSettings settings, string symbolName) { BySymbol[symbolName] = settings; SortingChangedForSymbol?.Invoke(symbolName); }
            public void ApplyAllSymbolsSettings(IHistoryFilterSymbolSettings settings) { CurrentAllSymbolsSettings = settings; SortingChangedForAll?.Invoke(); }
            /// <summary>
            /// Requests always use only the all-symbols settings.
            /// </summary>
            public IEnumerable<IHistoryFilterSymbolSettings> GetSettingsForRequest() => new[] { CurrentAllSymbolsSettings };
            public bool GetIsSettingsDefaultForSymbol(string symbolName) => GetCurrentSettingsForSymbol(symbolName).IsDefault();
        }

        private static readonly DateTime PeriodStart = new DateTime(2026, 12, 7);
        private readonly RepositoryItemsCollection<IClosingLightDeal> _deals = new RepositoryItemsCollection<IClosingLightDeal>();
        private readonly SettingsStorage _storage = new SettingsStorage();
        private readonly INavigationService _navigation = ProxyFake.Of<INavigationService>();

        /// <summary>
        /// Every deal is a sell that closed a position opened one hour earlier, with a size built
        /// from volume 100 and lot size 1. Only the id, symbol, profit and close time differ
        /// between deals.
        /// </summary>
        private static IClosingLightDeal Deal(long id, string symbol, decimal netProfit, DateTime closed)
            => ProxyFake.Of<IClosingLightDeal>(new { Id = id, NetProfit = netProfit, ExecutionTime = closed, PositionOpenTime = closed.AddHours(-1), TradeSide = TradeSide.Sell,
                                                ClosedSize = Size.FromVolume(100m, 1m), Symbol = ProxyFake.Of<ISymbol>(new { Name = symbol }) });

        private HistoryTabServices Services(IUIThreadDispatcher uiThread = null)
        {
            var range = ProxyFake.Of<IHistoryFilterDateRangeService>();
            // The period starts on the 7th: deals closed before it are outside.
            ProxyFake.Of(range).Methods["IsWithinRange"] = args => (DateTime)args[1] >= PeriodStart;
            // The range in user time runs for the seven days from PeriodStart.
            ProxyFake.Of(range).Methods["CalculateRangeInUserTime"] = args => (PeriodStart, PeriodStart.AddDays(7));
            // A caller may pass a real UI thread; otherwise the shared helper thread is used.
            return new HistoryTabServices(DealRepository, _storage, range, ProxyFake.SymbolStatuses(), _navigation, Details, uiThread ?? WatchlistTests.Thread<IUIThreadDispatcher>());
        }

        /// <summary>
        /// The repository fake exposes the shared collection as its items, so deals added to the
        /// collection reach every tab built over it.
        /// </summary>
        private ILightDealRepository DealRepository => ProxyFake.Of<ILightDealRepository>(new { Items = (IRepositoryItems<IClosingLightDeal>)_deals });

        private DealDetailsViewModel Details(IClosingLightDeal deal) => new DealDetailsViewModel(deal, DealRepository, new PositionImpactLocalizationService(), _navigation, Details);

        [Fact]
        public void History_lists_the_deals_of_the_period_newest_first_and_sorts_by_a_tapped_column_both_ways()
        {
            // Deal 3 closed three days before the period starts, so it is left out of the list.
            _deals.AddRange(new[] { Deal(1, "EURUSD", 10m, PeriodStart.AddDays(1)), Deal(2, "GBPUSD", -4m, PeriodStart.AddDays(2)), Deal(3, "EURUSD", 7m, PeriodStart.AddDays(-3)) });
            var tab = new MainHistoryTabViewModel(Services());

            // Newest first puts deal 2 (-4, day 2) ahead of deal 1 (10, day 1). Realized PL sums
            // the listed deals, 10 - 4 = 6, while the total also counts the deal outside the
            // period, 10 - 4 + 7 = 13. Rows show Buy for a deal whose side is Sell.
            Assert.Equal(new[] { -4m, 10m }, tab.Items.Select(d => d.NetPL));
            Assert.Equal(6m, tab.RealizedPL.Value);
            Assert.Equal(13m, tab.RealizedTotalPL.Value);
            Assert.Equal(TradeSide.Buy, tab.Items[0].Side);

            // The first tap on the net PnL column sorts descending; the second tap flips the order
            // to ascending.
            tab.HistoryTabHeaderViewModel.SortByNetPnLCommand.Execute();
            Assert.Equal(new[] { 10m, -4m }, tab.Items.Select(d => d.NetPL));
            tab.HistoryTabHeaderViewModel.SortByNetPnLCommand.Execute();
            Assert.Equal(HistoryFilterSortingType.Ascending, tab.HistoryTabHeaderViewModel.SortingType);
            Assert.Equal(new[] { -4m, 10m }, tab.Items.Select(d => d.NetPL));

            // After the ascending sort, the row at index 1 is the deal with profit 10, so its
            // details show 10.00.
            tab.Items[1].ShowDealDetailsCommand.Execute();
            var details = Assert.IsType<DealDetailsViewModel>(Assert.Single(ProxyFake.Of(_navigation).CallsOf("Navigate"))[0]);
            Assert.Equal("10.00", details.ResultsAndFeeCardViewModel.NetRealizedPnL);
        }

        [Fact]
        public void Deals_that_the_repository_adds_on_another_thread_reach_the_list_on_the_UI_thread()
        {
            // A real UI thread is used here so that CheckAccess can tell which thread each
            // collection change runs on.
            using var ui = new HubClient.UIThread();
            var tab = new MainHistoryTabViewModel(Services(ui));
            var onUIThread = new List<bool>();
            tab.Items.CollectionChanged += (_, __) => onUIThread.Add(ui.CheckAccess());

            // The add runs on a pool thread and is waited for. The empty action posted next is
            // then waited for too, so the work the list queued on the UI thread has run before the
            // assertions.
            Task.Run(() => _deals.AddRange(new[] { Deal(1, "EURUSD", 10m, PeriodStart.AddDays(1)), Deal(2, "GBPUSD", -4m, PeriodStart.AddDays(2)) })).Wait();
            ui.ExecuteAsync(() => { }).Wait();

            Assert.Equal(2, tab.Items.Count);
            // Requiring at least one recorded change keeps the all-true check from passing when
            // nothing changed.
            Assert.NotEmpty(onUIThread);
            Assert.All(onUIThread, Assert.True);
        }

        [Fact]
        public void A_deals_info_card_opens_the_deals_it_closed_that_the_history_holds()
        {
            var closed = Deal(1, "EURUSD", 10m, PeriodStart);
            // The closing deal offsets deal 1, which the history holds, and deal 9, which it does
            // not.
            var closing = ProxyFake.Of<IClosingLightDeal>(new { Id = 5L, DealStatus = DealStatus.Filled, PositionImpact = (PositionImpact?)PositionImpact.Closing,
                                                                Offsets = new[] { ProxyFake.Of<IClosingDealOffset>(new { DealId = 1L }), ProxyFake.Of<IClosingDealOffset>(new { DealId = 9L }) } });
            _deals.AddRange(new[] { closed, closing });

            var info = Details(closing).InfoCardViewModel;

            Assert.True(info.AreClosingDealsVisible);
            Assert.Equal("Closing", info.PositionImpact);
            var offsets = info.ClosingDealsViewModel.OffsetViewModels;
            // The offset for the missing deal cannot open. Opening the other offset navigates to a
            // details screen for the very same deal instance.
            Assert.False(offsets[1].OpenCommand.CanExecute());
            offsets[0].OpenCommand.Execute();
            Assert.Same(closed, Assert.IsType<DealDetailsViewModel>(Assert.Single(ProxyFake.Of(_navigation).CallsOf("Navigate"))[0]).Deal);
        }

        [Fact]
        public void A_symbols_history_keeps_a_sorting_of_its_own()
        {
            _deals.AddRange(new[] { Deal(1, "EURUSD", 10m, PeriodStart.AddDays(1)), Deal(2, "GBPUSD", -4m, PeriodStart.AddDays(2)), Deal(3, "EURUSD", 7m, PeriodStart.AddDays(3)) });
            var main = new MainHistoryTabViewModel(Services());
            // Both tabs share the storage, but the symbol tab's sorting goes into its own
            // per-symbol entry.
            var symbolTab = new SymbolHistoryTabViewModel(ProxyFake.Of<ISymbol>(new { Name = "EURUSD" }), Services());

            symbolTab.HistoryTabHeaderViewModel.SortByClosingTimeCommand.Execute();

            // Newest first, the symbol tab's EURUSD deals would read 7, then 10. Sorting by
            // closing time makes them oldest first, 10 then 7, while the main tab keeps newest
            // first: 7, -4, 10.
            Assert.Equal(new[] { 10m, 7m }, symbolTab.Items.Select(d => d.NetPL));
            Assert.Equal(new[] { 7m, -4m, 10m }, main.Items.Select(d => d.NetPL));
        }

        [Fact]
        public void The_filter_applies_each_change_but_not_a_custom_range_that_ends_before_it_starts()
        {
            // The filter writes to the storage on every valid change.
            var filter = new HistoryFilterViewModel(null, _storage);

            filter.Period = HistoryFilterPeriod.CustomRange;
            Assert.True(filter.IsCustomPeriodControlsAvailable);
            Assert.Equal(HistoryFilterPeriod.CustomRange, _storage.CurrentAllSymbolsSettings.Period);
            var to = filter.ToDate;

            // A start date one day after the end date raises the FromDate error and leaves the
            // stored start unchanged.
            filter.FromDate = to.AddDays(1);
            Assert.Equal(HistoryFilterViewModel.FromDateError, filter.Errors["FromDate"]);
            Assert.NotEqual(to.AddDays(1), _storage.CurrentAllSymbolsSettings.FromDateUtc);

            filter.FromDate = to.AddDays(-1);
            Assert.Null(filter.Errors["FromDate"]);
            Assert.Equal(to.AddDays(-1), _storage.CurrentAllSymbolsSettings.FromDateUtc);
            Assert.False(filter.IsInDefaultState);

            // Resetting restores the defaults both in the view model and in the storage.
            filter.ResetDefaultCommand.Execute();
            Assert.True(filter.IsInDefaultState);
            Assert.True(_storage.IsAllSymbolsSettingsDefault);
        }
    }
}
