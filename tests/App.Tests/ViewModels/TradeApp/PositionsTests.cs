/*
 * Drives the positions tab and the close-by-filter screens against one in-memory position
 * collection. A proxy repository exposes that collection, so adding or removing items changes what
 * the screens list. Close requests and navigation go to recording proxies, and each test reads
 * back the arguments of those calls. xUnit builds a new instance for each test, so the collection
 * and the recorded calls start empty every time.
 */
using System;
using System.Linq;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Aggregation;
using Common.Domain.Trading.TradingQueue;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Services.Navigation;
using Xunit;

namespace App.Tests.ViewModels.TradeApp
{
    public class PositionsTests
    {
        private readonly RepositoryItemsCollection<IPosition> _positions = new RepositoryItemsCollection<IPosition>();
        private readonly IPositionRepository _positionRepository;
        private readonly IClosePositionsService _closeService = ProxyFake.Of<IClosePositionsService>();
        private readonly INavigationService _navigation = ProxyFake.Of<INavigationService>();

        /// <summary>
        /// The collection is cast to the interface type so that the anonymous object's property
        /// carries it. The proxy's getter then returns this same instance, and later Add and Remove
        /// calls reach the screens.
        /// </summary>
        public PositionsTests() => _positionRepository = ProxyFake.Of<IPositionRepository>(new { Positions = (IRepositoryItems<IPosition>)_positions });

        /// <summary>
        /// The id doubles as the day of the month of OpenTime, so ids must be 1 to 31 and a higher
        /// id means a later open; the ordering test relies on that.
        /// </summary>
        internal static IPosition Position(long id, string symbol, TradeSide side, ProfitSign profit)
            => ProxyFake.Of<IPosition>(new { Id = id, TradeSide = side, NetProfitSign = profit, Quantity = 1m, OpenTime = new DateTime(2026, 1, (int)id), Symbol = ProxyFake.Of<ISymbol>(new { Name = symbol }) });

        /// <summary>
        /// The last argument is a factory that builds a fresh close-by-filter screen on each call.
        /// Each screen shares this test's repository, close service and navigation fakes, and the
        /// navigation check below expects exactly that type.
        /// </summary>
        private MainPositionsTabViewModel Tab() => new MainPositionsTabViewModel(
            new PositionsTabServices(_positionRepository, ProxyFake.Of<IAggregatedPositionRepository>(new { Positions = (IRepositoryItems<IAggregatedPosition>)new RepositoryItemsCollection<IAggregatedPosition>() }),
                                     ProxyFake.Of<IAggregatedPositionStateProvider>(), _closeService, ProxyFake.SymbolStatuses(), _navigation, p => null, WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>()),
            () => new ExtendedCloseFilteredPositionsViewModel(_positionRepository, _closeService, _navigation, null, WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>()));

        [Fact]
        public void Closing_a_position_from_its_row_sends_one_close_request_and_the_row_goes_when_the_position_does()
        {
            var position = Position(1, "EURUSD", TradeSide.Buy, ProfitSign.Positive);
            _positions.Add(position);
            var tab = Tab();
            var row = Assert.Single(tab.Positions);

            // A single tap followed by a double tap must still yield only one close request, as
            // the Assert.Single below demands.
            row.CloseSingleTapCommand.Execute();
            row.CloseDoubleTapCommand.Execute();

            // CallsOf yields each call's argument array; element 0 is the first argument, here the
            // array of close parameters.
            var parameters = (ClosePositionParameter[])Assert.Single(ProxyFake.Of(_closeService).CallsOf("ClosePositions"))[0];
            Assert.Same(position, Assert.Single(parameters).Position);
            Assert.Equal(MethodNames.TradeWatchClose, parameters[0].MethodName);
            Assert.False(row.CloseSingleTapCommand.CanExecute());

            // Removing the position from the backing collection is enough to make the row vanish,
            // with no call on the tab itself.
            _positions.Remove(position);
            Assert.Empty(tab.Positions);
            Assert.False(tab.IsClosePositionsCommandVisible);
        }

        [Fact]
        public void Newest_position_comes_first_and_the_footer_opens_closing_by_filter()
        {
            _positions.AddRange(new[] { Position(1, "EURUSD", TradeSide.Buy, ProfitSign.Positive), Position(2, "GBPUSD", TradeSide.Sell, ProfitSign.Negative) });
            var tab = Tab();

            // GBPUSD has id 2 and so the later open time, which puts it first.
            Assert.Equal(new[] { "GBPUSD", "EURUSD" }, tab.Positions.Select(p => p.SymbolName));
            tab.ClosePositionsCommand.Execute();
            Assert.IsType<ExtendedCloseFilteredPositionsViewModel>(Assert.Single(ProxyFake.Of(_navigation).CallsOf("Navigate"))[0]);
        }

        [Fact]
        public void Closing_by_filter_closes_only_the_positions_of_the_ticked_sides_and_kinds_of_pnl()
        {
            var buyProfit = Position(1, "EURUSD", TradeSide.Buy, ProfitSign.Positive);
            var sellLoss = Position(2, "EURUSD", TradeSide.Sell, ProfitSign.Negative);
            var buyLoss = Position(3, "GBPUSD", TradeSide.Buy, ProfitSign.Negative);
            var buyFlat = Position(4, "EURUSD", TradeSide.Buy, ProfitSign.Zero);
            _positions.AddRange(new[] { buyProfit, sellLoss, buyLoss, buyFlat });
            var vm = new CloseFilteredPositionsViewModel(ProxyFake.Of<ISymbol>(new { Name = "EURUSD" }), _positionRepository, _closeService, _navigation);
            // Three of the four positions are on EURUSD, the symbol this screen filters on; the
            // GBPUSD buyLoss is never counted.
            Assert.Equal("Close 3", vm.ClosePositionsCommandText);

            vm.IsSellTradeSideSelected = false;
            vm.IsNetPnLLosingSelected = false;
            // Unticking sell drops sellLoss, and unticking losing would drop losing buys. That
            // leaves buyProfit and buyFlat, so a zero net profit is not treated as losing.
            Assert.Equal("Close 2", vm.ClosePositionsCommandText);
            vm.ClosePositionsCommand.Execute();

            var parameters = (ClosePositionParameter[])Assert.Single(ProxyFake.Of(_closeService).CallsOf("ClosePositions"))[0];
            Assert.Equal(new[] { buyProfit, buyFlat }, parameters.Select(p => p.Position));
            Assert.Single(ProxyFake.Of(_navigation).CallsOf("GoBack"));

            vm.IsBuyTradeSideSelected = false;
            // With neither side ticked nothing can match, so the command is disabled.
            Assert.False(vm.ClosePositionsCommand.CanExecute());
        }

        [Fact]
        public void Closing_by_filter_over_all_symbols_leaves_out_the_symbols_taken_off_the_list()
        {
            _positions.AddRange(new[] { Position(1, "EURUSD", TradeSide.Buy, ProfitSign.Positive), Position(2, "GBPUSD", TradeSide.Buy, ProfitSign.Positive) });
            var vm = new ExtendedCloseFilteredPositionsViewModel(_positionRepository, _closeService, _navigation, null, WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());
            var gbp = vm.SymbolSearchViewModel.SelectableSymbolsList.Single(s => s.SymbolNameWithPositionsCount == "GBPUSD (1)");

            gbp.ToggleSelectedCommand.Execute();

            // Taking one symbol off clears the all-selected flag, and the count falls from 2 to 1;
            // toggling all back on restores it to 2.
            Assert.False(vm.SymbolSearchViewModel.AreAllSymbolsSelected);
            Assert.Equal("Close 1", vm.ClosePositionsCommandText);
            vm.SymbolSearchViewModel.ToggleAreAllSymbolsSelectedCommand.Execute();
            Assert.Equal("Close 2", vm.ClosePositionsCommandText);
        }
    }
}
